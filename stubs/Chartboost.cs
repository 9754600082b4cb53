// Stands in for the Chartboost ads SDK. A plain stand-in: no ads; it counts the interstitials
// shown.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public class Chartboost : MonoBehaviour
	{
		public static int InterstitialsShown;

		public static void cacheInterstitial(CBLocation location) { }

		public static void showInterstitial(CBLocation location) { InterstitialsShown++; }
	}
}
