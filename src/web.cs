/*
 * Trigger that follows an enemy along x and, when the player enters, spawns an active copy of je.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class web : MonoBehaviour
{
	public GameObject je;
	public Transform enemyTransform;
	private bool done;
	public virtual void Start()
	{
	}
	public virtual IEnumerator OnTriggerEnter(Collider player)
	{
		// The done flag blocks a second spawn until one second after the last one.
		if (player.tag == "Player" && !this.done)
		{
			this.done = true;
			// The copy is placed at the template's own position and rotation.
			GameObject newWeb = (GameObject)UnityEngine.Object.Instantiate(this.je, this.je.transform.position, this.je.transform.rotation);
			newWeb.SetActive(true);
			this.tag = "enemy";
			yield return new WaitForSeconds(1);
			this.done = false;
		}
	}
	public virtual void Update()
	{
		Vector3 position = this.transform.localPosition;
		// Keeps this object 0.8 units behind the enemy on local x each frame.
		position.x = this.enemyTransform.localPosition.x - 0.8f;
		this.transform.localPosition = position;
	}
}
