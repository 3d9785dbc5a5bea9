/*
 * Normally, a sliding player triggers the animation and a one-time coin award through the HUD;
 * with isRoofBreak, any player entry plays it and disables the collider so it fires once.
 */
using UnityEngine;




public class koozeh : MonoBehaviour

{



public string animName;

private SidescrollControl controller;

public bool isRoofBreak;

private hudManager hud;

public int coins;



private bool done;

//start

public void Start ()

{

controller = (SidescrollControl)GameObject.Find("Player").GetComponent("SidescrollControl");

hud = (hudManager)GameObject.Find("hudManager").GetComponent("hudManager");

}



public void OnTriggerEnter (Collider player)

{

//Is the entering object the player?

if (player.tag == "Player" && !isRoofBreak && controller.isSliding && !done){

GetComponent<Animator>().CrossFade(animName,0);

hud.getCoin1s(coins);

done = true;
}


if (player.tag == "Player" && isRoofBreak ){

GetComponent<Animator>().CrossFade(animName,0);

GetComponent<Collider>().enabled = false;
}

}
}
