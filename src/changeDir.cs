/*
 * When the player enters, the player is turned forward for dir 1 or backward for dir 2. The camera
 * aim's x is mirrored so that its sign matches the new direction. Other dir values only mark the
 * trigger as used.
 */
using UnityEngine;

[System.Serializable]
public class changeDir : MonoBehaviour
{
    public bool doOnce = true;
    public int dir = 1;
    private SidescrollControl controller;
    private Transform camAim;
    private bool changed;
    
    public virtual void Start()
    {
        camAim = GameObject.Find("camSmoothAim").transform;
        controller = (SidescrollControl)GameObject.Find("Player").GetComponent("SidescrollControl");
    }
    
    /// <summary>
    /// This runs as a coroutine so that the re-arm delay can wait inside the trigger handler.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider player)
    {
        if (player.tag == "Player" && !changed)
        {
            if (dir == 1)
            {
                controller.changeDirToForward();
                // The aim is mirrored only when it points the wrong way, so a repeat entry in the
                // same direction leaves it alone.
                if (camAim.localPosition.x < 0)
                {
                    Vector3 aimPos = camAim.localPosition;
                    aimPos.x *= -1;
                    camAim.localPosition = aimPos;
                }
            }
            if (dir == 2)
            {
                controller.changeDirToBackward();
                if (camAim.localPosition.x > 0)
                {
                    Vector3 aimPos = camAim.localPosition;
                    aimPos.x *= -1;
                    camAim.localPosition = aimPos;
                }
            }
            changed = true;
            // With doOnce cleared, the trigger re-arms after one second. Entries during that
            // second are ignored. With doOnce set, it never fires again.
            if (changed && !doOnce)
            {
                yield return new WaitForSeconds(1);
                changed = false;
            }
        }
    }
}
