// Stand-in for the sign-in, achievements and leaderboard plugin on the object "GPG": prints what it was asked.
using UnityEngine;

public class GPG : MonoBehaviour
{
	public void UnlockAchievement(string id) => Debug.Log("GPG: unlock achievement " + id);
	public void ShowLB() => Debug.Log("GPG: leaderboard asked for");
}
