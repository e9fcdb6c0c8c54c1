/*
 * Turns the object as the first touch is dragged: horizontal movement builds a yaw angle and
 * vertical movement a pitch angle, each scaled by sensitivity and clamped to its limits.
 */
using UnityEngine;


public class FPSTouchRotation : MonoBehaviour {
	
	public float sensitivityX = 0.3f;
    public float sinperViewSensitivityX = 0.08f;

    private float sensitivity;
	
	public float minimumX = -90f;
	public float maximumX = 90f;
	public float minimumY = -60f;
	public float maximumY = 60f;
	private float rotationY = 0f;
	private float rotationX = 0f;

    private Transform currentPosition;

	void Start () {
        sensitivity = sensitivityX;
	}

    
	
	void Update () {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {               
                // Angles build up from 0 and replace localEulerAngles outright. A 100 pixel drag
                // to the right at 0.3 adds 30 degrees of yaw, capped at 90.
                rotationX += Input.GetTouch(0).deltaPosition.x * sensitivity;
                rotationX = Mathf.Clamp(rotationX, minimumX, maximumX);
                rotationY += Input.GetTouch(0).deltaPosition.y * sensitivity;
                rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
                // Pitch is negated because a positive x Euler angle tilts down, so an upward drag
                // tilts the view up.
                transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);        
            }
        }
	}
}
