/*
 * Sells ad removal. Clicking an object tagged RemoveAds starts a purchase through a StoreScript
 * added in Start, and its success event for the package name plus ".removeads" turns ads off.
 */
using UnityEngine;
using System;

public class RemoveAdsScript : MonoBehaviour {

	public GameObject removeAdsButton;
	private Ray ray;
	private RaycastHit hit;
	StoreScript storeScript;

	void Start () {

		storeScript = gameObject.AddComponent<StoreScript>();
		storeScript.OnSuccessfullPurchase_Event += new Action<string>(OnPurchasingProductEvent);
	}
	
	void OnDisable () {
	}
	
	public void OnPurchasingProductEvent(string productId)
	{
		Debug.Log(" InAppPurchasing  : "+productId);
		if (productId == AdNetworkID_Android.PACKAGE_NAME +".removeads")
		{
			// Sets the game flag and its saved key, hides the button and stops AdMob. Save then
			// writes the key to disk so the change persists.
			MainGame.Instance.Game.isRemovedAds = true;
			PlayerPrefs.SetInt(Constants.PLAYER_PREF_STORE_REMOVE_ADS, 1);
			removeAdsButton.SetActive(false);
			AdMob.StopAdMob();
			PlayerPrefs.Save();
		}
	}
	
	void Update () {

		if (Input.GetMouseButtonDown(0)) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.collider.transform.tag == "RemoveAds")
				{
					storeScript.PurchaseProduct(AdNetworkID_Android.PACKAGE_NAME +".removeads");
				}
			}
		}
	
	}
}
