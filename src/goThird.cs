/*
 * On the player's first entry, switches to a third-person view. It sets isThirdP, calls doSprint,
 * enables thirdP and the mCamRot rotation, and swaps the active camera from cam1 to cam2.
 */
using System;

[Serializable]
public class goThird : UnityEngine.MonoBehaviour
{
    public SidescrollControl controller;
    public thirdP thirdPController;
    private bool done;
    public UnityEngine.GameObject cam1;
    public UnityEngine.GameObject cam2;
    public mCamRot cam2Rotate;
    public virtual void Start()
    {
    }
    public virtual void OnTriggerEnter(UnityEngine.Collider player)
    {
        if (player.tag == "Player" && !this.done)
        {
            this.controller.isThirdP = true;
            this.controller.doSprint();
            this.thirdPController.enabled = true;
            this.cam2Rotate.enabled = true;
            this.cam1.SetActive(false);
            this.cam2.SetActive(true);
            this.done = true;
        }
    }
}
