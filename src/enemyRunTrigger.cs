/*
 * Wakes its enemy on the player's first entry: shows it if it was hidden at start, sets it moving
 * and enables its collider.
 */
using UnityEngine;




public class enemyRunTrigger : MonoBehaviour

{


public enemy1 enemy;

public BoxCollider enemyCollider;

public bool comesFromOut;



private bool done;



//start

public void Start ()

{

if(comesFromOut)enemy.gameObject.SetActive(false);


}



public void OnTriggerEnter (Collider player)

{

//Is the entering object the player?

if (player.tag == "Player" && done == false){

if(comesFromOut)enemy.gameObject.SetActive(true);


enemy.move = true;

if(enemyCollider)enemyCollider.enabled = true;

done = true;

}


}
}
