/*
 * Moves the object at speedX and speedY units per second while canMove is set.
 */
using UnityEngine;




public class movingKillerObj : MonoBehaviour {

public float speedX;

public float speedY;

public bool canMove = true;

public void Start () {

}



public void Update () {

if(canMove)transform.Translate(speedX*Time.deltaTime,speedY*Time.deltaTime,0);



}
}
