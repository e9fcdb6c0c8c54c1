using UnityEngine;

public class TestRotation : MonoBehaviour {

	public Transform target;
	public float smoothTime = 0.3f;
	/// <summary>
	/// The nonzero starting velocity is carried by SmoothDamp into the first frames.
	/// </summary>
	float yVelocity = 10.0f;

	
	// Update is called once per frame
	void Update () {

		// Only y follows the target; x and z keep their values.
		float newPositionY = Mathf.SmoothDamp(transform.position.y, target.position.y, ref yVelocity,smoothTime);
		// Create a new position with our new height infomation
		transform.position = new Vector3(transform.position.x,newPositionY, transform.position.z);
	}
}
