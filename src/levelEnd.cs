using UnityEngine;




public class levelEnd : MonoBehaviour

{



public startButton canvas;





public void OnTriggerEnter (Collider player)

{

//Is the entering object the player?

if (player.tag == "Player"){



// Ends the level through the canvas each time the player enters.
canvas.end();

}

}
}
