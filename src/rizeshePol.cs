/*
 * Falling trap piece: when the player enters its trigger, it shows an effect, plays any attached
 * sound, then falls and is destroyed.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class rizeshePol : MonoBehaviour
{
	public GameObject effect;
	public bool doFall;
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		if (this.doFall)
		{
			Vector3 position = this.transform.localPosition;
			// Frame-rate independent: 20 units per second downward in local space.
			position.y -= Time.deltaTime * 20;
			this.transform.localPosition = position;
		}
	}
	public virtual IEnumerator OnTriggerEnter(Collider player)
	{
		if (player.tag == "Player")
		{
			this.effect.SetActive(true);
			if (this.GetComponent(typeof(AudioSource)))
			{
				((AudioSource)this.GetComponent(typeof(AudioSource))).Play();
			}
			// The piece starts falling after 0.7 seconds and is destroyed 0.7 seconds after that,
			// so it drops about 14 units.
			yield return new WaitForSeconds(0.7f);
			this.doFall = true;
			UnityEngine.Object.Destroy(this.gameObject, 0.7f);
		}
	}
}
