/*
 * Keeps the player in the sword stance until the first mouse press or tap. On that press it shows
 * the game buttons, enables the controller, sets its movement flags and calls reset, then messages
 * the timer to start. It then disables itself so Update stops checking input.
 */
using UnityEngine;

[System.Serializable]
public class startPlayer : MonoBehaviour {
	
	public SidescrollControl controller;
	public Animation charAnimator;
	public GameObject timer;
	public GameObject gameButts;
	
	void Start () {
		
		charAnimator.CrossFade("swordStance",0);
		
	}
	
	void OnEnable () {
		
		charAnimator.CrossFade("swordStance",0);
		
	}
	
	void Update () {
		
		if (Input.GetMouseButtonDown (0)) {
			
			gameButts.SetActive(true);
			controller.enabled = true;
			controller.moveR = true;
			controller.isMi = true;
			controller.isLe = false;
			controller.isRi = false;
			controller.reset();
			timer.SendMessage("startTimer");
			// This script
			enabled = false;
			
		}
		
	}
}
