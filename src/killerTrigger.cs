    /*
     * Enables the linked killer mover once an object named "Player" enters this trigger.
     */
    using UnityEngine;
    
    [System.Serializable]
    public class killerTrigger : MonoBehaviour
    {
    
        public movingKillerObj killerMove;
    
        public void OnTriggerEnter(Collider player)
        {
            // The name must match exactly; other colliders are ignored.
            if (player.name == "Player") killerMove.enabled = true;
        }
    }
