/*
 * Each time this menu is enabled, hides reward offers already claimed: once "ala" is set the rate
 * offer takes its place, once "crash" is set the like offer takes its place, and their own flags
 * then hide those too.
 */
using UnityEngine;

[System.Serializable]
public class saveMeEnable : MonoBehaviour {
	
	public GameObject ala;
	public GameObject crash;
	public GameObject rate;
	public GameObject fb;
	
	
	
	void Start () {
				
	}
	
	void OnEnable () {
		
		
		if(PlayerPrefs.GetInt ("ala") == 1){
			ala.SetActive(false);
			rate.SetActive(true);
		}
		if(PlayerPrefs.GetInt ("crash") == 1){
			crash.SetActive(false);
			fb.SetActive(true);
		}
		if(PlayerPrefs.GetInt ("rate") == 1)
			rate.SetActive(false);
		if(PlayerPrefs.GetInt ("fb") == 1)
			fb.SetActive(false);
		
	}
	
}
