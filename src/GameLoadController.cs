/*
 * Loading screen: reads saved preferences into game state, loads the ad networks unless ads are
 * removed, then opens the MainMenu scene after 3 seconds.
 */
using UnityEngine;
using System.Collections;

public class GameLoadController : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine(LoadGame());
	}
	
    IEnumerator LoadGame()
    {
		PlayerPreferences.Instance.SetPlayerPrefernces ();
		MainGame.Instance.InitializeGame_FromPlayerPrefernces ();
        ManageAds();
        // The wait is in scaled time, so it counts down only while Time.timeScale is above 0.
        yield return new WaitForSeconds(3);
        Application.LoadLevel("MainMenu");
    }

    void ManageAds()
    {
        if (MainGame.Instance.Game.isRemovedAds == false)
        {
            AdNetworkID_Android.LoadAdNetworks();
        }
    }
}
