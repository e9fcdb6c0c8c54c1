/*
 * Turns the object about y when touches drag across it. Each touch whose ray hits a collider named
 * like this object lowers the target angle, which starts at 90, by its horizontal delta times
 * speed; for example, 10 pixels at speed 5 gives 50 degrees. SmoothDamp eases the shown angle
 * toward that target.
 */
using UnityEngine;

public class SmoothRotationScript : MonoBehaviour
{
	float xSmooth;
	float ySmooth;
	float xVelocity;
	float yVelocity;

	public float speed = 5.0f;
	float rot = 90.0f;
	public float smoothTime = 0.3f;

	private Ray ray;
	private RaycastHit hit;
	
	void Start ()
	{

	}
	
	void Update ()
	{

		if (Input.touchCount > 0)
		{
			for (int i=0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch(i);
			ray = Camera.main.ScreenPointToRay(touch.position);
				
				if(Physics.Raycast(ray, out hit))
				{
					if (hit.collider.name == transform.name){
						rot -= touch.deltaPosition.x * speed;
					}
				}			
			}

		}
		

		ySmooth = Mathf.SmoothDamp(ySmooth, rot , ref yVelocity, smoothTime);
		
		transform.eulerAngles = new Vector3(0, ySmooth, 0);
	}
	
	 

	}
