/*
 * Toggles a hazard for as long as the object lives. Start runs as a coroutine that begins in the
 * killing state and waits killerTime, then switches to normalAnimName with the BoxCollider off. It
 * then waits normalTime and switches back with the collider on.
 */
using UnityEngine;
using System.Collections;

public class timerKiller : MonoBehaviour
{
	public string killerAnimName;
	public string normalAnimName;

	public float killerTime;
	public float normalTime;

	private bool running = true;

	private bool killing = true;

	IEnumerator Start()
	{
		while(running)
	    {
	        if(killing)
	        {
	          // A CrossFade duration of 0 switches animation state at once.
	          yield return new WaitForSeconds(killerTime);
	          (GetComponent(typeof(Animator)) as Animator).CrossFade(normalAnimName, 0);
			  (GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = false;
	          killing = false;
	      	}
	      	else
	      	{
	      	  yield return new WaitForSeconds(normalTime);
	          (GetComponent(typeof(Animator)) as Animator).CrossFade(killerAnimName, 0);
			  (GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = true;
			  killing = true;
	      	}  	
	    }	
	    
	}
}
