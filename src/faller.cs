/*
 * On player entry, plays an optional animation, waits fallTimer seconds, then moves the object
 * down by fallSpeed each frame, not per second, with no stop.
 */
using UnityEngine;

using System.Collections;



public class faller : MonoBehaviour

{



private bool doFall;

public float fallTimer;

public float fallSpeed;



public Animator animObject;

public string animName;



//start



public void Start ()

{

doFall = false;

}



public IEnumerator OnTriggerEnter (Collider player)
{

if(player.name == "Player")
{
if(animObject)animObject.CrossFade(animName,0);
yield return new WaitForSeconds(fallTimer);
doFall = true;
}
}

public void OnTriggerExit (Collider player)
{

}

//update

public void Update ()

{

if(doFall)transform.Translate(0,(-fallSpeed),0);


}
}
