/*
 * Pans the object with the first touch while the game is not paused. Drag deltas add up into
 * clamped targets, SmoothDamp eases toward them, and the eased values times speed become x and y
 * while z is kept.
 */
using UnityEngine;

public class SmoothTouchMovement : MonoBehaviour
{
    float x = 0.0f;
    float y = 0.0f;

    float xSmooth = 0.0f;
    float ySmooth = 0.0f;

    float xVelocity = 0.0f;
    float yVelocity = 0.0f;
	
	public float speed_editor = 0.5f;
    public float speed = 0.5f;
    public float smoothTime = 0.3f;
	
	void Start ()
	{
		Time.timeScale = 1;
	}
	
	void Update ()
	{
		if( !MainGame.Instance.Game.isGamePaused )
		{
	        if (Input.touchCount > 0)
	        {
	
	            x += Input.GetTouch(0).deltaPosition.x;		
	            y += Input.GetTouch(0).deltaPosition.y;
				
				// At speed 0.5, these clamps limit the position to -75..105 on x and -25..25 on y.
				x = Mathf.Clamp(x, -150, 210);
				y = Mathf.Clamp(y, -50, 50);
				
	        }
	
	
	        xSmooth = Mathf.SmoothDamp(xSmooth, x, 
	        ref xVelocity, smoothTime);
	        ySmooth = Mathf.SmoothDamp(ySmooth, y, 
	        ref yVelocity, smoothTime);
	
			transform.position = new Vector3(xSmooth * speed, ySmooth * speed, transform.position.z);
			 
		}
    }

}
