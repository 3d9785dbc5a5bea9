/*
 * Handles a character that the player can tap or run into. A left-button release whose ray hits
 * its collider plays the sir animation and sound, disables that collider and stops its babaeiWalk,
 * which babaeiHelp watches. If the object named Player enters its trigger, the player's controller
 * stops, the UI hides and the camera target shifts 5 units left.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class babei : MonoBehaviour
{
	public Animator animator;
	public Animator familAnimator;

	public SidescrollControl sideScroll;

	public GameObject player;

	public score score;

	public AudioSource sirdaghAudio;
	public AudioSource babaeiAudio;

	public GameObject retryMenu;
	public GameObject ui;

	public GameObject camTarget;

	public GameObject shaddow;

	public virtual void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit) && hit.collider == gameObject.GetComponent<Collider>())
			{
				animator.CrossFade("sir", 0.0f);

				gameObject.GetComponent<Collider>().enabled = false;

				sirdaghAudio.Play();

				((babaeiWalk)gameObject.GetComponent(typeof(babaeiWalk))).enabled = false;
			}
		}
	}

	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so the 2.5-second wait delays only
	/// the retry menu.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider collider)
	{
		if (collider.name == "Player")
		{
			shaddow.SetActive(false);

			babaeiAudio.Play();

			familAnimator.CrossFade("slide", 0.0f);

			sideScroll.speed = 0;
			sideScroll.enabled = false;

			camTarget.transform.position = new Vector3(camTarget.transform.position.x - 5, camTarget.transform.position.y, camTarget.transform.position.z);

			ui.SetActive(false);

			yield return new WaitForSeconds(2.5f);
			this.retryMenu.SetActive(true);
		}
	}
}
