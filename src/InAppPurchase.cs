/*
 * Sells three coin packs. Start shows each pack's amount and price and attaches a StoreScript
 * whose success event credits the coins. A click ray from the main camera starts a purchase, with
 * the product id built from the package name plus ".coins1" to ".coins3" and chosen by the clicked
 * object's name. When the event reports one of those ids, the pack's amount is added to the
 * player's coins and saved, and then the id is passed to ConsumeProduct.
 */
using UnityEngine;
using System;

public class InAppPurchase : MonoBehaviour {

	public TextMesh coins1Text;
	public TextMesh coins2Text;
	public TextMesh coins3Text;
	public TextMesh priceCoins1Text;
	public TextMesh priceCoins2Text;
	public TextMesh priceCoins3Text;
	public float coins1 = 50;
	public float coins2 = 150;
	public float coins3 = 200;	
	public float priceCoins1 = 0.99f;
	public float priceCoins2 = 1.5f;
	public float priceCoins3 = 2.5f;
	private StoreScript storeScript;
	private	Ray ray;
	private RaycastHit hit;

	void Start () {

		coins1Text.text ="x"+ coins1.ToString();
		coins2Text.text ="x"+ coins2.ToString();
		coins3Text.text ="x"+ coins3.ToString();
		priceCoins1Text.text = priceCoins1.ToString();
		priceCoins2Text.text = priceCoins2.ToString();
		priceCoins3Text.text = priceCoins3.ToString();
		// The StoreScript is added at runtime to this object, and Update and the purchase handler
		// rely on it existing after Start.
		storeScript = gameObject.AddComponent<StoreScript>();
		storeScript.OnSuccessfullPurchase_Event += new Action<string>(OnPurchasingProductEvent);
	}

	void OnEnable()
	{
		Debug.Log ("on enable");
	}

	void OnDisable()
	{
		Debug.Log ("on disable");
		// A new delegate built for the same method and target still removes the earlier
		// subscription.
		storeScript.OnSuccessfullPurchase_Event -= new Action<string>(OnPurchasingProductEvent);
	} 

	public void OnPurchasingProductEvent(string productId)
	{
		Debug.Log(" InAppPurchasing  : "+productId);
		      if (productId == AdNetworkID_Android.PACKAGE_NAME +".coins1")
			  {
				UpdatePlayerCoins(coins1, AdNetworkID_Android.PACKAGE_NAME +".coins1");
			  }

		       if (productId == AdNetworkID_Android.PACKAGE_NAME +".coins2")
			  {
				UpdatePlayerCoins(coins2,AdNetworkID_Android.PACKAGE_NAME +".coins2" );
			  }
		      
		       if (productId == AdNetworkID_Android.PACKAGE_NAME +".coins3")
			  {
				UpdatePlayerCoins(coins3, AdNetworkID_Android.PACKAGE_NAME +".coins3");
			  }
	} 
	
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("Store");
		} else if (Input.GetMouseButtonDown (0)) {
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
				if (hit.collider.transform.tag == "BackButton") {
					Application.LoadLevel ("Store");	
				}
				 
				if (hit.collider.transform.name == "coins1") {
					storeScript.PurchaseProduct (AdNetworkID_Android.PACKAGE_NAME +".coins1");
				}
				if (hit.collider.transform.name == "coins2") {
					storeScript.PurchaseProduct (AdNetworkID_Android.PACKAGE_NAME +".coins2");
				}
				if (hit.collider.transform.name == "coins3") {
					storeScript.PurchaseProduct (AdNetworkID_Android.PACKAGE_NAME +".coins3");
				}

			}
		}
	}



	void UpdatePlayerCoins(float coins, string id )
	{
		// For example, 100 current coins plus the 150 pack gives 250, which is saved and assigned
		// to the player before ConsumeProduct is called.
		coins =  MainGame.Instance.Player.coins +  coins;
		PlayerPrefs.SetFloat(Constants.PLAYER_PREF_COINS, coins);
		MainGame.Instance.Player.coins = coins;
		PlayerPrefs.Save ();
		storeScript.ConsumeProduct(id);
	
	}

}
