/*
 * Moves an enemy bullet backward each frame and destroys it after two seconds.
 */
using UnityEngine;

public class EnemyBulletHandler : MonoBehaviour {

	public float speed = 2.0f;

	void Start () {

		Destroy(gameObject, 2);
	}

	void Update () {
		transform.position += Vector3.back * Time.deltaTime * speed;
	}
}
