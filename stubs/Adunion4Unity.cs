// Stand-in of the ad SDK (an ad service, not rebuilt): each call is logged and nothing is shown.
using UnityEngine;

public class Adunion4Unity
{
	public static Adunion4Unity Instance { get; } = new Adunion4Unity();

	static void Log(string call) { Debug.Log("Adunion4Unity." + call); }

	public void showInterstitialAd(string place) { Log("showInterstitialAd " + place); }
	public void showBannerAd(int position) { Log("showBannerAd " + position); }
	public void closeBannerAd() { Log("closeBannerAd"); }
	public void linkTo(string place) { Log("linkTo " + place); }
	public void destroy() { Log("destroy"); }
}
