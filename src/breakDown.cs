/*
 * Once the player enters while swiping, the door collider is disabled and the door animation
 * plays. Unless takhteh is set, Update then fades layerUp out and layerBlack in by 0.05 alpha per
 * frame.
 */
using UnityEngine;

[System.Serializable]
public class breakDown : MonoBehaviour
{
    private SidescrollControl controller;
    public SpriteRenderer layerUp;
    public SpriteRenderer layerBlack;
    private bool doFadeOut;
    private bool doFadeIn;
    public Animator doorEnter;
    public string animName;
    public BoxCollider doorCollider;
    public bool takhteh;
    
    public virtual void Start()
    {
        doFadeOut = false;
        doFadeIn = false;
        // This needs an object named "Player" that has a SidescrollControl component.
        controller = (SidescrollControl)GameObject.Find("Player").GetComponent("SidescrollControl");
    }
    
    public virtual void Update()
    {
        if (doFadeOut)
            if (layerUp.color.a > 0)
            {
                Color color = layerUp.color;
                // The step does not scale with frame time. Fading from 1 to 0 takes 20 frames at
                // any frame rate.
                color.a -= 0.05f;
                layerUp.color = color;
            }
        // The flag clears once alpha is at or below 0, so later frames stop changing the color.
        if (layerUp)
            if (layerUp.color.a <= 0)
                doFadeOut = false;
        if (doFadeIn)
            if (layerBlack.color.a < 1)
            {
                Color color = layerBlack.color;
                color.a += 0.05f;
                layerBlack.color = color;
            }
        if (doFadeIn)
            if (layerBlack.color.a >= 1)
                doFadeIn = false;
    }
    
    public virtual void OnTriggerEnter(Collider player)
    {
        // An entry without swiping does nothing, so the player has to be swiping as they hit the
        // trigger.
        if (player.tag == "Player" && controller.isSwiping)
        {
            // With takhteh set, the collider and the animation still change, but neither layer
            // fades.
            if (!takhteh)
            {
                doFadeOut = true;
                doFadeIn = true;
            }
            doorCollider.enabled = false;
            doorEnter.CrossFade(animName, 0);
        }
    }
}
