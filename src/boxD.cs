/*
 * Ends a run when the object named "Player" enters this trigger. It plays one of five fail sounds
 * at random, hides the shadow and the in-game UI, and stops and disables the side-scroll
 * controller. It also moves the camera target 5 units back on x. After a 2.5 second wait it shows
 * the retry menu. OnTriggerEnter is written as a coroutine, so the wait does not hold up the
 * frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class boxD : MonoBehaviour {
	
	public Animator familAnimator;
	public SidescrollControl sideScroll ;
	public GameObject player;
	public score score;
	public GameObject retryMenu;
	public GameObject ui ;
	public GameObject camTarget ;
	public GameObject shaddow ;
	
	public AudioSource failAudio1, failAudio2, failAudio3, failAudio4, failAudio5 ;

	float random ;

	IEnumerator OnTriggerEnter (Collider collider) {
		if(collider.name == "Player"){
			
			// Random.value lies in 0..1 inclusive, so this is 0..100 and the five bands below pick
			// exactly one clip; 47.3, for example, falls in (40,60] and plays the third.
			random = Random.value * 100 ;
			
			if(random <= 20)
			failAudio1.Play();
			if(random <= 40 && random > 20)
			failAudio2.Play();
			if(random <= 60 && random > 40)
			failAudio3.Play();
			if(random <= 80 && random > 60)
			failAudio4.Play();
			if(random <= 100 && random > 80)
			failAudio5.Play();
			
			
			
			shaddow.SetActive(false);
			
			familAnimator.CrossFade("slide",0);
			sideScroll.speed = 0;
			sideScroll.enabled = false;
			Vector3 camTargetPos = camTarget.transform.position;
			camTargetPos.x = (camTarget.transform.position.x - 5);
			camTarget.transform.position = camTargetPos;
			ui.SetActive(false);
			yield return new WaitForSeconds(2.5f);
			
			retryMenu.SetActive(true);
		}
	}
	
}
