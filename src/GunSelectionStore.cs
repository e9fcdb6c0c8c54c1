/*
 * Runs the gun shop screen by casting a ray from the HUD camera and matching the hit object's tag
 * to choose one of three guns, open a buy popup, confirm or cancel it, or leave. ShowGun sets
 * currentGunType and currentGunGameObject, and the popup, purchase and close paths all read them,
 * so Start shows Gun1 first. A purchase takes the price from the shared player coins, marks the
 * gun unlocked and writes both to PlayerPrefs.
 */
using UnityEngine;
using System;

public class GunSelectionStore : MonoBehaviour {

	public GameObject gun1;
	public GameObject gun2;
	public GameObject gun3;
	public GameObject gun2_lock;
	public GameObject gun3_lock;
	public GameObject BuyButton;
	public TextMesh priceText;
	public TextMesh clipSize;
	public TextMesh recoileStability;	
	public TextMesh accuracy;	
	public TextMesh range;	
	public TextMesh reloadSpeed;	
	public TextMesh damage;	
	public Camera hudCamera;
	public GameObject confirmationPopup;
	public GameObject notEnoughCoinsPopup;

	private Gun gun;
	private Ray ray;
	private RaycastHit hit;
	private GunType currentGunType;
	private GameObject currentGunGameObject;


	void Start () {	
		ShowHidelockIcons ();
		ShowGun (GunType.Gun1);
	}

	void Update () {

		// Escape and the back button both load the Store scene. The tag checks below are separate
		// ifs, but each collider has only one tag.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("Store");	
		} else if (Input.GetMouseButtonDown(0)) {
			ray = hudCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				if (hit.collider.transform.tag == "BackButton")
				{
					Application.LoadLevel("Store");
				}
				if (hit.collider.transform.tag == "YesButton")
				{
					// Coins are checked again when the purchase is confirmed. If they fall short,
					// the coin purchase scene opens instead of unlocking the gun.
					if (MainGame.Instance.Player.coins >= MainGame.Instance.GunsDictionary [currentGunType].Price)
					{
						UnlockGun( currentGunType );
						ClosePopups ();
					}
					else
					{
						Application.LoadLevel("BuyCoinsScene");
					}
				}

				if (hit.collider.transform.tag == "NoButton")
				{
					ClosePopups ();
				}

				if (hit.collider.transform.tag == "BuyMoreCoins_YesButton")
				{
					Application.LoadLevel("BuyCoinsScene");
				}

				if (hit.collider.transform.tag == "BuyMoreCoins_NoButton")
				{
					ClosePopups ();
				}

				// The gun model stays hidden while a popup is open, and ClosePopups shows it
				// again.
				if (hit.collider.transform.tag == "BuyButton")
				{
					HideGun();
					ShowPopup ();
				}

				if (hit.collider.transform.tag == GunType.Gun1.ToString())
				{
					ShowGun(GunType.Gun1);
				}

				if (hit.collider.transform.tag == GunType.Gun2.ToString())
				{
					ShowGun(GunType.Gun2);
				}

				if (hit.collider.transform.tag == GunType.Gun3.ToString())
				{
					ShowGun(GunType.Gun3);
				}

				
				
			}
		}
	}

	/// <summary>
	/// This only deactivates lock icons, for Gun2 and Gun3 once they are unlocked. Gun1 has no lock
	/// icon, and a locked gun leaves its icon as it is.
	/// </summary>
	void ShowHidelockIcons()
	{

		foreach (Gun temp in MainGame.Instance.GunsDictionary.Values ){
			if (!temp.IsLocked ) {
				if( temp.Type == GunType.Gun2){
				gun2_lock.SetActive (false);
				} 
				if( temp.Type == GunType.Gun3){
					gun3_lock.SetActive (false);
				} 
			}
		}
	}

	void HideGun ()
	{
		currentGunGameObject.SetActive (false);
	}

	/// <summary>
	/// Hides all three models, fills the stat labels from the dictionary entry, shows the buy
	/// button only for a locked gun, then activates the chosen model. For example, a Range of 50
	/// shows as "50meters" and an Accuracy of 80 shows as "80%".
	/// </summary>
	void ShowGun(GunType gunType)
	{
		currentGunType = gunType;
		gun1.SetActive (false);
		gun2.SetActive (false);
		gun3.SetActive (false);
		gun = MainGame.Instance.GunsDictionary [gunType]; 
		clipSize.text = gun.ClipSize.ToString ();	
		recoileStability.text = gun.RecoileStabilty.ToString () + "%";	
		accuracy.text = gun.Accuracy.ToString () + "%";	
		range.text = gun.Range.ToString () + "meters";	
		reloadSpeed.text = gun.ReloadSpeed.ToString () + "m/sec";	
		damage.text = gun.Damage.ToString () + "%";	
		priceText.text = gun.Price.ToString ();
		Debug.Log ("islocked " + gun.IsLocked);
		if (gun.IsLocked) {
			BuyButton.SetActive (true);
		} else {
			BuyButton.SetActive (false);
		}

		switch (gunType) {
			case GunType.Gun1 :
			gun1.SetActive (true);
			currentGunGameObject = gun1;
			break;	
			case GunType.Gun2 :
			gun2.SetActive (true);
			currentGunGameObject = gun2;
			break;	
			case GunType.Gun3 :
			gun3.SetActive (true);
			currentGunGameObject = gun3;
			break;	
		}
	}

	void ShowPopup()
	{
		if (MainGame.Instance.Player.coins >= MainGame.Instance.GunsDictionary [currentGunType].Price)
		{
			confirmationPopup.SetActive (true);

		}
		else
		{
			notEnoughCoinsPopup.SetActive (true);
		}
	}

	void ClosePopups()
	{
		confirmationPopup.SetActive (false);
		notEnoughCoinsPopup.SetActive (false);
		currentGunGameObject.SetActive (true);

	}

	/// <summary>
	/// Called with currentGunType, so the price taken and the gun unlocked match. For example, 300
	/// coins minus a price of 120 saves 180. Gun1 has no unlock key, and Save runs last.
	/// </summary>
	void UnlockGun(GunType gunType)
	{
		BuyButton.SetActive (false);
		MainGame.Instance.Player.coins -= MainGame.Instance.GunsDictionary [currentGunType].Price;
		PlayerPrefs.SetFloat (Constants.PLAYER_PREF_COINS, MainGame.Instance.Player.coins);
		MainGame.Instance.GunsDictionary[gunType].IsLocked = false;

		if (currentGunType == GunType.Gun2) {
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_GUN2_UNLOCKED, 1);
		} else if (currentGunType == GunType.Gun3) {
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_GUN3_UNLOCKED, 1);
		}

		ShowHidelockIcons ();
		PlayerPrefs.Save ();
	}
}
