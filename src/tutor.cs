/*
 * Restores normal time when a Player-tagged collider enters and plays the close animation; Dest
 * destroys the object.
 */
using UnityEngine;

[System.Serializable]
public class tutor : MonoBehaviour {
	
	
	void Start () {
		
		
	}
	
	
	void OnTriggerEnter (Collider player) {
		if(player.tag == "Player"){
			Time.timeScale = 1;
			((Animator) GetComponent(typeof(Animator))).CrossFade("panelpClose" , 0);
		}
	}
	
	void Dest () {
		Destroy(gameObject);
	}
	
}
