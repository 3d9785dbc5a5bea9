/*
 * Activates the zombie object the first time the player enters the trigger.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class zombieTrap : MonoBehaviour
{
	public GameObject zombie;
	private bool done;
	public virtual void Start()
	{
	}
	public virtual IEnumerator OnTriggerEnter(Collider player)
	{
		if (player.tag == "Player" && !this.done)
		{
			// done is never reset, so later entries have no effect.
			this.done = true;
			this.zombie.SetActive(true);
			yield return new WaitForSeconds(1);
		}
	}
}
