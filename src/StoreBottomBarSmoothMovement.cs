/*
 * While the pointer ray hits the BottomDescriptionBar collider, the first touch drags this object
 * horizontally. Its drag deltas accumulate into x, clamped to ±500.
 */
using UnityEngine;

public class StoreBottomBarSmoothMovement : MonoBehaviour {

	private float x;
	private float y;
	private float xSmooth;
	private float ySmooth;
	private float xVelocity;
	private float yVelocity;
	public float speed_editor = 0.5f;
	public float speed = 0.5f;
	public float smoothTime = 0.3f;

	private Ray ray;
	private RaycastHit hit;
	public Camera hudCamera;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		ray = hudCamera.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast(ray, out hit))
		{
			if(hit.collider.transform.tag == "BottomDescriptionBar")
			{
				if (Input.touchCount > 0)
				{
					// GetTouch is 0 indexed so we get the first touch
					x += Input.GetTouch(0).deltaPosition.x ;
					y += Input.GetTouch(0).deltaPosition.y;

					x = Mathf.Clamp(x, -500, 500);
					y = Mathf.Clamp(y, -50, 50);
				}
			}
		}
		
		// SmoothDamp keeps xVelocity between frames and runs even with no touch, so the bar eases
		// to rest. With speed 0.5, an x of 500 settles at 250.
		xSmooth = Mathf.SmoothDamp(xSmooth, x, ref xVelocity, smoothTime);
		transform.position = new Vector3(xSmooth*speed, transform.position.y, transform.position.z);
	}
}
