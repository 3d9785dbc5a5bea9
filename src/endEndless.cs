using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The endless run's result screen, on the object "End Endless". When shown it asks the manager for
/// the kills and the stars, which come back through GetKills and GetStars.
/// </summary>
[System.Serializable]
public class endEndless : MonoBehaviour {
	
	public Text killsText;
	public Text starsText;
	
	void OnEnable () {
		
		GameObject.Find("manager").SendMessage("SendEndlessKills");
		GameObject.Find("manager").SendMessage("SendEndlessStars");
		
	}
	
	void GetKills (int kills) {
		
		killsText.text = string.Empty + kills;
		
	}
	
	void GetStars (int stars) {
		
		starsText.text = string.Empty + stars;
		
	}
}
