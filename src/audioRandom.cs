/*
 * Plays one of two music sources at start with even odds: a draw from 0 to 100 picks music1 at 50
 * or below and music2 above.
 */
using System;
using UnityEngine;

[Serializable]
public class audioRandom : MonoBehaviour
{
	public AudioSource music1;
	public AudioSource music2;

	private float random;

	public virtual void Start()
	{
		random = UnityEngine.Random.value * 100;

		if (random <= 50)
		{
			music1.Play();
		}

		if (random > 50)
		{
			music2.Play();
		}
	}
}
