/*
 * Collects a key when the object named Player enters its trigger. It hides the key's sprites,
 * plays a sound, and 0.5 seconds later plays one of two sounds at even odds and adds one to
 * score.bigKey.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class bigKey : MonoBehaviour
{
	public score score;

	public GameObject keyLight;

	public SidescrollControl sideScroll;

	public AudioSource keyAudio1;
	public AudioSource keyAudio2;
	public AudioSource keyAudio3;

	private float random;

	public virtual IEnumerator OnTriggerEnter(Collider collider)
	{
		if (collider.name == "Player")
		{
			((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).enabled = false;
			((SpriteRenderer)keyLight.GetComponent(typeof(SpriteRenderer))).enabled = false;
			keyAudio1.Play();

			yield return new WaitForSeconds(0.5f);
			random = UnityEngine.Random.value * 100;

			if (random <= 50)
			{
				keyAudio2.Play();
			}
			if (random <= 100 && random > 50)
			{
				keyAudio3.Play();
			}

			this.score.bigKey = this.score.bigKey + 1;

			yield return new WaitForSeconds(1.5f);

			// After another 1.5 seconds the sprites come back only while sideScroll.speed is above
			// 2. That holds for 4 or 6 from running and sprinting, but not for the 0 that babei
			// sets.
			if (sideScroll.speed > 2)
			{
				((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).enabled = true;
				((SpriteRenderer)keyLight.GetComponent(typeof(SpriteRenderer))).enabled = true;
			}
		}
	}
}
