/*
 * Reacts to the player by the score's key count. With a key of 1 the door opens. With a key of 0
 * the door pushes the player back to the respawn point. Any other key value does nothing.
 */
using UnityEngine;

[System.Serializable]
public class door1 : MonoBehaviour
{
    public Animator animator;
    public Animator familAnimator;
    public score score;
    public SidescrollControl sideScroll;
    public GameObject player;
    public Transform respawn;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider collider)
    {
        if (collider.name == "Player")
        {
            if (this.score.key == 1)
                animator.CrossFade("doorOpen", 0);
            if (this.score.key == 0)
            {
                familAnimator.CrossFade("slide", 0);
                // Disabling SidescrollControl blocks player control for the half second before the
                // teleport.
                sideScroll.enabled = false;
                animator.CrossFade("door1", 0);
                yield return new WaitForSeconds(0.5f);
                // Control returns right after the teleport, but the door animation keeps running
                // for another half second before "doorStop".
                player.transform.position = respawn.position;
                sideScroll.enabled = true;
                yield return new WaitForSeconds(0.5f);
                animator.CrossFade("doorStop", 0);
            }
        }
    }
}
