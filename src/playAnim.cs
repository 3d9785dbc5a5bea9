/*
 * On player entry, runs the Animator for time seconds, then disables it and destroys this trigger
 * object.
 */
using UnityEngine;

using System.Collections;



public class playAnim : MonoBehaviour

{



public Animator animObject;
public float time;



public IEnumerator OnTriggerEnter (Collider player)

{

//Is the entering object the player?

if (player.tag == "Player"){
animObject.enabled = true;
yield return new WaitForSeconds(time);
animObject.enabled = false;
Destroy(gameObject);
}

}
}
