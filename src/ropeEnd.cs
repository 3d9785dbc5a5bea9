using UnityEngine;




public class ropeEnd : MonoBehaviour

{

private SidescrollControl controller;

public void Start ()

{

//Get player controller

controller = (SidescrollControl)GameObject.Find("Player").GetComponent("SidescrollControl");

}


public void OnTriggerEnter (Collider player)

{

//Is the entering object the player?

if (player.tag == "Player"){

// Entering this end marker releases the player from the rope.
controller.isHanging = false;

}

}
}
