/*
 * Turns on the linked platform's movement when an object named Player enters.
 */
using UnityEngine;




public class movingTrigger : MonoBehaviour {

public movingPlatform platformMove;

public void OnTriggerEnter (Collider player){

if(player.name == "Player") platformMove.enabled = true;



}
}
