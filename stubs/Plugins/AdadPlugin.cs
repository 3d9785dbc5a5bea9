// Stand-in for the banner and interstitial ad plugin on the object "AdadPlugin": shows no ad, prints what was asked.
using UnityEngine;

public class AdadPlugin : MonoBehaviour
{
	public void EnableBannerAds() => Debug.Log("AdadPlugin: banner ads asked for");
	public void PrepareInterstitial() => Debug.Log("AdadPlugin: interstitial asked for");
}
