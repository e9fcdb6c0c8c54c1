/*
 * Moves a player bullet forward, drifting left and up, every frame, and destroys it two seconds
 * after Start.
 */
using UnityEngine;

public class BulletHandler : MonoBehaviour {

	public float speed = 2.0f;

	void Start () {

		Destroy(gameObject, 2);
	}

	void Update () {
		transform.position += Vector3.forward * Time.deltaTime * speed;
		transform.position += new Vector3(-0.12f * Time.deltaTime * speed, 0.1f * Time.deltaTime * speed, 0);
	}
}
