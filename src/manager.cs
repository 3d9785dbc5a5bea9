/*
 * Sets up a level scene from PlayerPrefs and keeps the kill and point counters. Start picks the
 * level object from "currentLevel", with values of 12 and above switching to the endless layout
 * and its own camera and buttons. It also equips the sword and power effect for the stored "sex"
 * value and changes camera placement for some level ranges. Other scripts report progress through
 * killed and GetPoint. The remaining methods are SendMessage targets that set the kill goal or
 * pass kills and points to the object named "End Endless".
 */
using UnityEngine;

using UnityEngine.UI;


[System.Serializable]
public class manager : MonoBehaviour {
	
	SidescrollControl controller;
	public GameObject[] levels;
	public GameObject[] swords;
	public GameObject[] swordsFemale;
	
	public int totalKills;
	public int kills;
	public Text killsText;
	
	public GameObject canvas;
	
	public Transform followPoint;
	public Vector3 followpointPos1;
	public Vector3 followpointPos2;
	
	public Transform camPos1;
	public Transform camPos2;
	
	public float camFov1;
	public float camFov2;
	
	public GameObject spellButton;
	public GameObject effect1;
	public GameObject effect2;
	
	
	public GameObject effect1Fe;
	public GameObject effect2Fe;
	
	
	public int points;
	public Text pointsText;
	
	public GameObject camStory;
	public GameObject camEndless;
	public GameObject butL,butR,butLR,butRR,butRun;
	
	void Start () {
		
		if(GameObject.Find("AdadPlugin"))
			GameObject.Find("AdadPlugin").SendMessage("EnableBannerAds");
		if(GameObject.Find("AdadPlugin"))
			GameObject.Find("AdadPlugin").SendMessage("PrepareInterstitial");
		
		controller = (SidescrollControl) GameObject.Find("Player").GetComponent("SidescrollControl");
		
		
		
		// Levels 0 to 11 each have their own entry in levels; any value of 12 or more, for example
		// 15, uses levels[12] with the endless cameras and buttons.
		if(PlayerPrefs.GetInt ("currentLevel") < 12)
			levels[PlayerPrefs.GetInt ("currentLevel")].SetActive(true);
		else{
			levels[12].SetActive(true);
			camEndless.SetActive(true);
			camStory.SetActive(false);
			butL.SetActive(false);
			butR.SetActive(false);
			butLR.SetActive(true);
			butRR.SetActive(true);
			butRun.SetActive(false);
			if(GameObject.Find("GPG"))
				GameObject.Find("GPG").SendMessage("UnlockAchievement","ACHIEVEMENT_ID_PLACEHOLDER");
		}
		
		
		
		// A "sex" value of 1 uses swords with "currentSword", and 0 uses swordsFemale with
		// "currentSwordFemale"; any other value equips no sword and no power effect.
		if(PlayerPrefs.GetInt ("sex") == 1)
			swords[PlayerPrefs.GetInt ("currentSword")].SetActive(true);
		else if(PlayerPrefs.GetInt ("sex") == 0)
			swordsFemale[PlayerPrefs.GetInt ("currentSwordFemale")].SetActive(true);
		
		
		if(PlayerPrefs.GetInt ("sex") == 1){
			// Power 2 shows the spell button and the second effect, and power 1 shows only the
			// first effect; 0 or a missing key shows neither.
			if(PlayerPrefs.GetInt ("power") == 2){
				spellButton.SetActive(true);
				effect2.SetActive(true);
			}
			if(PlayerPrefs.GetInt ("power") == 1)
				effect1.SetActive(true);
		}
		else if(PlayerPrefs.GetInt ("sex") == 0){
			if(PlayerPrefs.GetInt ("powerFe") == 2){
				spellButton.SetActive(true);
				effect2Fe.SetActive(true);
			}
			if(PlayerPrefs.GetInt ("powerFe") == 1)
				effect1Fe.SetActive(true);
		}		
		
		
		// The label reads kills over the goal, e.g. "0 / 10" at the start.
		killsText.text = string.Empty + kills + " / " + totalKills;
		canvas.SetActive(true);
			
		
		// Levels 8 to 11 get the second follow point, camera pose and field of view; levels 4 and
		// 6 only switch the clear flags to a solid color.
		if(PlayerPrefs.GetInt("currentLevel") > 7 && PlayerPrefs.GetInt("currentLevel") < 12){
			Camera.main.clearFlags = CameraClearFlags.SolidColor;
			followPoint.localPosition = followpointPos2;
			Camera.main.transform.localPosition = camPos2.localPosition;
			Camera.main.transform.localRotation = camPos2.localRotation;
			Camera.main.fov = camFov2;
		}
		if(PlayerPrefs.GetInt("currentLevel") == 4 || PlayerPrefs.GetInt("currentLevel") == 6)
			Camera.main.clearFlags = CameraClearFlags.SolidColor;

		
	}
	
	public void killed () {
		
		kills++;
		killsText.text = string.Empty + kills + " / " + totalKills;
		
	}
	
	public void GetPoint (int amount) {
		
		points = points + amount;
		pointsText.text = string.Empty + points;
		
	}
	
	void GetTargetKills (int target) {
		
		totalKills = target;
		
	}
	
	void SendEndlessKills () {
		
		GameObject.Find("End Endless").SendMessage("GetKills",kills);
		
	}
	
	void SendEndlessStars () {
		
		GameObject.Find("End Endless").SendMessage("GetStars",points);
		
	}
	
}
