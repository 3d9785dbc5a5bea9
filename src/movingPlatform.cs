/*
 * Slides along local x and y at per-second speeds until each axis is dX or dY from its start, then
 * stops that axis.
 */
using UnityEngine;




public class movingPlatform : MonoBehaviour {

public float speedX;

public float speedY;

public float dX;

public float dY;

private float startX;

private float startY;





public void Start () {

startX = transform.localPosition.x;

startY = transform.localPosition.y;

}



public void Update () {

if (Mathf.Abs (transform.localPosition.x-startX)>= dX) {



} else 

{

transform.Translate(speedX * Time.deltaTime, 0, 0);

}



if (Mathf.Abs (transform.localPosition.y-startY)>= dY) {



} else 

{

transform.Translate(0, speedY * Time.deltaTime, 0);

}



}
}
