/*
 * Handles clicks while this popup is active: the Yes-tagged button opens the coin purchase scene,
 * and the No-tagged button deactivates the popup object.
 */
using UnityEngine;

public class NotEnoughCoinsPopupScript : MonoBehaviour {

	public Camera hudCamera;
	private Ray ray;
	private RaycastHit hit;

	void Start () {
	
	}
	
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			ray = hudCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				if (hit.collider.transform.tag == "BuyMoreCoins_YesButton")
				{
					Application.LoadLevel("BuyCoinsScene");
				}

				if (hit.collider.transform.tag == "BuyMoreCoins_NoButton")
				{
					gameObject.transform.gameObject.SetActive(false);
				}
			}
		}


	}
}
