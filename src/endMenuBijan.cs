/*
 * When the level-end menu is enabled, records progress for the level in "currentLevel" and then
 * reveals three items and up to three medals in timed steps. Medal flags are stored per level
 * under "m1", "m2" or "m3" followed by the level number; for level 3, the first medal's key is
 * "m13". "myMedals" grows only when a flag goes from 0 to 1, so replaying a level never counts a
 * medal twice. The third medal is granted through ifGotTimeStar, a SendMessage target, after
 * getMedal messages the object named "timer".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class endMenuBijan : MonoBehaviour {
	
	public GameObject ach1;
	public GameObject ach2;
	public GameObject ach3;
	
	public GameObject medal1;
	public GameObject medal2;
	public GameObject medal3;
	
	private int num;
	public manager manager ;
	
	
	public string achId;
	
	void OnEnable () {
		
		manager = (manager) GameObject.Find("manager").GetComponent("manager");
		
		num = PlayerPrefs.GetInt ("currentLevel");
		
		// Finishing this level opens the next one on the map, unless a later one is open already.
		if(PlayerPrefs.GetInt ("nextlevel") < num + 1)
			PlayerPrefs.SetInt ("nextlevel" , num + 1);
		
		
		
		StartCoroutine(getMedal());
		
		if(GameObject.Find("GPG"))
			GameObject.Find("GPG").SendMessage("UnlockAchievement",achId);
		
	}
	
	
	
	IEnumerator getMedal(){
		
		yield return new WaitForSeconds (.3f);
		
		ach1.SetActive(true);
		yield return new WaitForSeconds (.3f);
		ach2.SetActive(true);
		yield return new WaitForSeconds (.3f);
		ach3.SetActive(true);
		
		yield return new WaitForSeconds (.6f);
		
		if(PlayerPrefs.GetInt ("m1" + num) == 0)
			PlayerPrefs.SetInt ("myMedals" , PlayerPrefs.GetInt("myMedals") + 1);
		PlayerPrefs.SetInt ("m1" + num , 1);
		medal1.SetActive(true);
		
		yield return new WaitForSeconds(.6f);
		
		// The second medal needs the kill goal met, such as 12 of 12; kills and totalKills are
		// read from the manager found in OnEnable.
		if(manager.kills>=manager.totalKills){
			if(PlayerPrefs.GetInt ("m2" + num) == 0)
				PlayerPrefs.SetInt ("myMedals" , PlayerPrefs.GetInt("myMedals") + 1);
			PlayerPrefs.SetInt ("m2" + num , 1);
			medal2.SetActive(true);
		}
		
			
		
		yield return new WaitForSeconds(.6f);
		
		GameObject.Find("timer").SendMessage("getTimeStar");
		
	}
	
	void ifGotTimeStar () {
		
		if(PlayerPrefs.GetInt ("m3" + num) == 0)
			PlayerPrefs.SetInt ("myMedals" , PlayerPrefs.GetInt("myMedals") + 1);
		PlayerPrefs.SetInt ("m3" + num , 1);
		medal3.SetActive(true);
	}
}
