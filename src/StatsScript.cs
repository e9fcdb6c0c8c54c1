/*
 * Fills the stats screen from saved PlayerPrefs values, stops AdMob, and shows a Chartboost
 * interstitial unless ads were removed. Escape returns to the main menu.
 */
using UnityEngine;

public class StatsScript : MonoBehaviour {

	public TextMesh levelsUnlocked;
	public TextMesh enemiesKilled;
	public TextMesh coins;
	public TextMesh headshots;
	public TextMesh totalAirstrikes;
	
	void Start () {

		// Keys that were never saved read as 0. Coins are stored as a float, so they are read with
		// GetFloat.
		levelsUnlocked.text = PlayerPrefs.GetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED).ToString();
		enemiesKilled.text  = PlayerPrefs.GetInt (Constants.PLAYER_PREF_TOTAL_ENEMIES_KILLED).ToString();
		coins.text 			= PlayerPrefs.GetFloat (Constants.PLAYER_PREF_COINS).ToString();
		headshots.text 		= PlayerPrefs.GetInt (Constants.PLAYER_PREF_TOTAL_HEADSHOTS).ToString();		
		totalAirstrikes.text = PlayerPrefs.GetInt (Constants.PLAYER_PREF_TOTAL_AIRSTRIKES).ToString();		

		ManageAds ();

	}

	void ManageAds()
	{
		AdMob.StopAdMob ();
		if (!MainGame.Instance.Game.isRemovedAds)
		{
			ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);	
		}
	}

	void Update () {

		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("MainMenu");	
		}
	
	}
}
