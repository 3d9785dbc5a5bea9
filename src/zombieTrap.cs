using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class zombieTrap : MonoBehaviour
{
	public GameObject zombie;
	private bool done;
	public zombieTrap()
	{
	}
	public virtual void Start()
	{
	}
	public virtual IEnumerator OnTriggerEnter(Collider player)
	{
		if (player.tag == "Player" && !this.done)
		{
			// done is never cleared, so only the first player contact activates the zombie.
			this.done = true;
			this.zombie.SetActive(true);
			yield return new WaitForSeconds(1);
		}
	}
	public virtual void Main()
	{
	}
}
