/*
 * Runs the item store screen for health kits and air strikes. Start loads saved state, fills the
 * price, bundle-size and owned-count texts, and selects the health kit. On a click, Update
 * raycasts through hudCamera and acts on the tag it hits. It can switch the selected item, load
 * another scene, or open a confirmation or not-enough-coins popup. Yes calls BuyItem, which buys
 * whatever currentItem holds and persists the result to PlayerPrefs.
 */
using UnityEngine;

public class Store1Controller : MonoBehaviour {

	public TextMesh airStrikePriceText;
	public TextMesh airStrikeBuyQuantityText;
	public TextMesh healthPackPriceText;
	public TextMesh healthPackBuyQunatityText;
	
	public TextMesh playerHealthPackCountText;
	public TextMesh playerAirStrikeCountText;

	public GameObject airStrikeGameObject;
	public GameObject healthPackGameObject;
	public GameObject airStrikeConfirmationPopup;
	public GameObject healthKitConfirmationPopup;
	public GameObject notEnoughCoinsPopup;


	public Camera hudCamera;
	private Ray ray;
	private RaycastHit hit;
	
	/// <summary>
	/// Only the two item tab buttons set this. BuyItem reads it, not which popup was opened.
	/// </summary>
	private ItemType currentItem;
	
	// Use this for initialization
	void Start () 
	{
		// Runs before any Store or Player values below are read.
		MainGame.Instance.InitializeGame_FromPlayerPrefernces();
		currentItem = ItemType.HealthKit;

		airStrikePriceText.text = MainGame.Instance.Store.storeItems[ItemType.Airstrike].price.ToString();
		healthPackPriceText.text = MainGame.Instance.Store.storeItems[ItemType.HealthKit].price.ToString();
		
		playerHealthPackCountText.text = MainGame.Instance.Player.storeItems[ItemType.HealthKit].count.ToString();
		playerAirStrikeCountText.text = MainGame.Instance.Player.storeItems[ItemType.Airstrike].count.ToString();
		// The store entry's count is the bundle size that a single purchase adds, as BuyItem
		// shows.
		healthPackBuyQunatityText.text = "x " + MainGame.Instance.Store.storeItems[ItemType.HealthKit].count;
		airStrikeBuyQuantityText.text = "x " + MainGame.Instance.Store.storeItems[ItemType.Airstrike].count;

		// Shows the health kit panel to match the currentItem set above.
		airStrikeGameObject.SetActive(false);
		healthPackGameObject.SetActive(true);

		Debug.Log("in store1 player coins = " + MainGame.Instance.Player.coins + " PlayerPrefs= " + PlayerPrefs.GetFloat(Constants.PLAYER_PREF_COINS) );
		ManageAds();
	}

	void ManageAds()
	{
		AdMob.StopAdMob();
	}
	
	// Update is called once per frame
	void Update () 
	{
		playerHealthPackCountText.text = MainGame.Instance.Player.storeItems[ItemType.HealthKit].count.ToString();
		playerAirStrikeCountText.text = MainGame.Instance.Player.storeItems[ItemType.Airstrike].count.ToString();
		
		// Escape takes precedence, so a click in the same frame is ignored.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
		else if(Input.GetMouseButtonDown(0))
		{
			ray = hudCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				// Tags are tested one after another rather than with else-if. A hit collider
				// carries one tag, so at most one branch runs.
				if(hit.collider.transform.tag == "BackButton")
				{
					Application.LoadLevel("MainMenu");
				}
				if(hit.collider.transform.tag == "HeathKitButton_StoreMenu")
				{
					currentItem = ItemType.HealthKit;
					airStrikeGameObject.SetActive(false);
					healthPackGameObject.SetActive(true);
				}
				if(hit.collider.transform.tag == "AirStrikeButton_StoreMenu")
				{
					currentItem = ItemType.Airstrike;
					airStrikeGameObject.SetActive(true);
					healthPackGameObject.SetActive(false);
				}
				if(hit.collider.transform.tag == "GunsButton_StoreMenu")
				{
					Application.LoadLevel("StoreGuns");
				}
				/// Buy buttons for items  //////
				if(hit.collider.transform.tag == "Buy_HealthKitButton")
				{
					// Coins are checked only here. BuyItem subtracts the price without checking
					// again.
					if(MainGame.Instance.Player.coins >= MainGame.Instance.Store.storeItems[ItemType.HealthKit].price)
					{
						healthKitConfirmationPopup.SetActive(true);
					}
					else
					{
						notEnoughCoinsPopup.SetActive(true);
					}
				}
				if(hit.collider.transform.tag == "Buy_AirStrikeButton")
				{
					if(MainGame.Instance.Player.coins >= MainGame.Instance.Store.storeItems[ItemType.Airstrike].price)
					{
						airStrikeConfirmationPopup.SetActive(true);
					}
					else
					{
						notEnoughCoinsPopup.SetActive(true);
					}
				}
				// Hides both confirmation popups, whichever was open. The not-enough-coins popup
				// is left as it is.
				if(hit.collider.transform.tag == "NoButton")
				{
					airStrikeConfirmationPopup.SetActive(false);
					healthKitConfirmationPopup.SetActive(false);
				}
				if(hit.collider.transform.tag == "YesButton")
				{
					airStrikeConfirmationPopup.SetActive(false);
					healthKitConfirmationPopup.SetActive(false);
					BuyItem();
				}
			}
		}
	}

	/// <summary>
	/// Example: with price 50 and bundle count 3, 120 coins and 2 owned become 70 coins and 5
	/// owned. Coins are stored as a float, counts as ints.
	/// </summary>
	void BuyItem()
	{
		if(currentItem == ItemType.Airstrike)
		{
			MainGame.Instance.Player.coins -= MainGame.Instance.Store.storeItems[ItemType.Airstrike].price;
			MainGame.Instance.Player.storeItems[ItemType.Airstrike].count += MainGame.Instance.Store.storeItems[ItemType.Airstrike].count;

			PlayerPrefs.SetFloat(Constants.PLAYER_PREF_COINS, MainGame.Instance.Player.coins);
			PlayerPrefs.SetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT, MainGame.Instance.Player.storeItems[ItemType.Airstrike].count);
			
		}
		if(currentItem == ItemType.HealthKit)
		{
			MainGame.Instance.Player.coins -= MainGame.Instance.Store.storeItems[ItemType.HealthKit].price;
			MainGame.Instance.Player.storeItems[ItemType.HealthKit].count += MainGame.Instance.Store.storeItems[ItemType.HealthKit].count;

			PlayerPrefs.SetFloat(Constants.PLAYER_PREF_COINS, MainGame.Instance.Player.coins);
			PlayerPrefs.SetInt(Constants.PLAYER_PREF_HELTH_KIT_COUNT, MainGame.Instance.Player.storeItems[ItemType.HealthKit].count);
			
		}
		// Writes the changed preferences to disk now rather than waiting for the application to
		// quit.
		PlayerPrefs.Save();
	}
}
