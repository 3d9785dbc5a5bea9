using UnityEngine;




public class rope : MonoBehaviour

{

private SidescrollControl controller;

public void Start ()

{

//Get player controller

controller = (SidescrollControl)GameObject.Find("Player").GetComponent("SidescrollControl");

}



public void OnTriggerExit (Collider player)

{

//Is the exiting object the player?

if (player.tag == "Player"){

// Hanging starts when the player leaves the rope trigger, not on entry.
controller.isHanging = true;

}

}
}
