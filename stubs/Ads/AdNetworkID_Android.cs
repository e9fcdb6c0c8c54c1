// Stand-in for the ad networks' ids and start-up on Android, an ad service that is not rebuilt: it
// prints what it is asked and shows nothing.
using UnityEngine;

public class AdNetworkID_Android
{
	/// <summary>The game's package name, the prefix of its store product ids.</summary>
	public static string PACKAGE_NAME
	{
		get { return Constants.GAME_PACKAGE_NAME; }
	}

	public static void LoadAdNetworks()
	{
		Debug.Log("ad networks stand-in: LoadAdNetworks");
	}
}
