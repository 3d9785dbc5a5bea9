using UnityEngine;




public class jumpPad : MonoBehaviour

{



private SidescrollControl controller;

public float ySpeed;

public float xSpeed;

public string animName;


//start

public void Start ()

{

//Get player controller

controller = (SidescrollControl)GameObject.Find("Player").GetComponent("SidescrollControl");

}



public void OnTriggerEnter (Collider player)

{

//Is the entering object the player?

if (player.tag == "Player"){

// Overwrites, not adds to, the player's velocity so every launch is the same.
controller.velocity.y = ySpeed;

controller.velocity.x = xSpeed;

}

}
}
