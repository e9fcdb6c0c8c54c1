/*
 * Converts positions and scales laid out for a 960 by 640 reference screen to the current screen,
 * and wraps a back-key check and a network reachability check. The X helpers scale by 640/960
 * times the screen's width/height ratio, so values stretch on screens wider than 3:2 and shrink on
 * narrower ones.
 */
using UnityEngine;
public class Utils  {

	public Utils () {

	}
	
	public static float getX(float valX)
	{
		// For example, 480 on a 1920-wide screen gives 50 percent, then 960 pixels.
		var percentageX = valX / 960 * 100;
		return percentageX / 100 * Screen.width;
	}
	
	public static float getY(float valY)
	{
		var percentageY = valY / 640 * 100;
		return percentageY / 100 * Screen.height;
	}
	
	/// <summary>
	/// True only on the frame Escape goes down, and it needs a Utils instance, unlike the other
	/// helpers.
	/// </summary>
	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}
	
	public static float percX(float valX)
	{
		var percentageX = valX / 960 * 100;
		return percentageX / 100 * Screen.width;
	}

	public static float percY(float valY)
	{
		var percentageY = valY / 640 * 100;
		return percentageY / 100 * Screen.height;
	}

	public static Vector3 getVector3(Vector3 vect)
	{
		// On 1920 by 1080, x = 3 becomes 3 × 640 / 960 = 2, then 2 × 1920 / 1080 ≈ 3.56; the left
		// operand is a float, so no integer division occurs.
		vect.x = vect.x * 640 / 960 * Screen.width / Screen.height;
		return vect;
	}

	public static void makeMultiresObject(Transform obj)
	{
		float scale_x = obj.localScale.x;
		
		var scaleX = scale_x * 640 / 960 * Screen.width / Screen.height;
		obj.localScale = new Vector3(scaleX, obj.localScale.y, obj.localScale.z);
		
		var x_new = obj.localPosition.x * 640 / 960 * Screen.width / Screen.height;
		obj.localPosition = new Vector3(x_new, obj.localPosition.y, obj.localPosition.z);
	}
	

	public static float getMultiObjectX(Transform obj)
	{

			float scale_x = obj.localScale.x; 

			return scale_x * 640 / 960 * Screen.width / Screen.height;
	}
	
	public static float getMultiObjectY(Transform obj)
	{
			float scale_y = obj.localScale.y;
			return scale_y * 960 / 640 * Screen.width / Screen.height;
	}
	
	public static float getMultiObjPosX(float x)
	{
			return x * 640 / 960 * Screen.width / Screen.height;
	}

	public static bool isInternetConnected()
	{
		// Any state other than NotReachable counts as connected, which shows that a network route
		// exists, not that a server answers.
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
