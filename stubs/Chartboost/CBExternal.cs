// Stand-in for the Chartboost ad SDK, an ad service that is not rebuilt: it prints what it is asked
// and shows nothing.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBExternal
	{
		public static void showInterstitial(CBLocation location)
		{
			Debug.Log("Chartboost stand-in: showInterstitial " + location.name);
		}
	}
}
