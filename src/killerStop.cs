using UnityEngine;




public class killerStop : MonoBehaviour

{



public Animator playerAnimator; 

private SidescrollControl controller;



//start

public void Start ()

{

//Get player controller

controller = (SidescrollControl)GameObject.Find("Player").GetComponent("SidescrollControl");

}



/// <summary>
/// Sits on the player; touching anything tagged "killer" disables control and plays the death
/// animation.
/// </summary>
public void OnTriggerEnter (Collider player)

{

//Is the entering object a killer?

if (player.tag == "killer"){



Debug.Log("death");

controller.enabled = false;

playerAnimator.CrossFade("Die",0);

}

}
}
