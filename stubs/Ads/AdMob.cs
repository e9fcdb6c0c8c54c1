// Stand-in for the AdMob ad plug-in, an ad service that is not rebuilt: it prints what it is asked
// and shows nothing.
using UnityEngine;

public class AdMob
{
	public static void StartAdMob()
	{
		Debug.Log("AdMob stand-in: StartAdMob (banner)");
	}

	public static void StopAdMob()
	{
		Debug.Log("AdMob stand-in: StopAdMob");
	}

	public static void ShowInterstitial()
	{
		Debug.Log("AdMob stand-in: ShowInterstitial");
	}
}
