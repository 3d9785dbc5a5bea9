// Stand-in for the rewarded ad plugin on the object "unityAds": shows no ad and reports it watched to the
// end, as a finished rewarded ad does.
using UnityEngine;

public class unityAds : MonoBehaviour
{
	public void ShowRewardedAd()
	{
		Debug.Log("unityAds: rewarded ad finished");
		GameObject.Find("Canvas").SendMessage("adSeen");
	}
}
