using UnityEngine;




public class shib : MonoBehaviour

{



private SidescrollControl controller;

public float hb;

public bool animate = true;

//start

public void Start ()

{

//Get player controller

controller = (SidescrollControl)GameObject.Find("Player").GetComponent("SidescrollControl");





}


public void OnTriggerExit (Collider player)

{

//Is the exiting object the player?

if (player.tag == "Player")

{

// Global gravity is changed, so its x part must be reset on exit or every body keeps sliding.
Vector3 gravity = Physics.gravity;
gravity.x = 0;
Physics.gravity = gravity;

controller.isSlipping = false;

}

}




public void OnTriggerEnter (Collider player)
{



//Is the entering object the player?

if (player.tag == "Player")

{

Vector3 gravity = Physics.gravity;
// hb sets the sideways pull; the sign chooses the slide direction.
gravity.x = hb;
Physics.gravity = gravity;
if(animate) controller.isSlipping = true;

}

}
}
