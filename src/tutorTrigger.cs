/*
 * Shows a tutorial object the first time a Player-tagged collider enters, and slows time to half
 * when slow is set, which the constructor makes the default. With isEnd it also stops the camera
 * follow and the controller, plays the end animation and hides the game and pause buttons. The
 * done flag makes the trigger act only once.
 */
using UnityEngine;

[System.Serializable]
public class tutorTrigger : MonoBehaviour {
	
	public GameObject tutor;
	bool done;
	public bool slow;
	public bool isEnd;
	public tutorTrigger () {
		
		slow = true;
		
	}
	SmoothFollow2D camFollow;
	SidescrollControl controller;
	
	void Start () {
		camFollow = (SmoothFollow2D) Camera.main.GetComponent("SmoothFollow2D");
		controller = (SidescrollControl) GameObject.Find("Player").GetComponent("SidescrollControl");
	}
	
	void OnTriggerEnter (Collider player) {
		if(player.tag == "Player"){
			if(!done){
				tutor.SetActive(true);
				if(slow)
					Time.timeScale = .5f;
				if(isEnd){
					camFollow.enabled = false;
					controller.enabled = false;
					controller.endAnim();
					GameObject.Find("GameButtons").SetActive(false);
					GameObject.Find("PauseButton").SetActive(false);
				}
				done = true;
			}
		}
	}
}
