/*
 * When the player enters, layerUp fades in and layerBlack fades out at 0.05 alpha per frame. Each
 * fade stops itself once it reaches its limit.
 */
using UnityEngine;

[System.Serializable]
public class breakExit : MonoBehaviour
{
    public SpriteRenderer layerUp;
    public SpriteRenderer layerBlack;
    private bool doFadeIn;
    private bool doFadeOut;
    
    public virtual void Start()
    {
        doFadeIn = false;
        doFadeOut = false;
    }
    
    public virtual void Update()
    {
        if (doFadeIn)
            if (layerUp.color.a < 1)
            {
                Color color = layerUp.color;
                color.a += 0.05f;
                layerUp.color = color;
            }
        // This check runs every frame whatever the flag says, so once alpha reaches 1 any later
        // fade-in request is cleared at once.
        if (layerUp.color.a >= 1)
            doFadeIn = false;
        if (doFadeOut)
            if (layerBlack.color.a > 0)
            {
                Color color = layerBlack.color;
                color.a -= 0.05f;
                layerBlack.color = color;
            }
        // Once layerBlack reaches 0, the fade-out flag likewise cannot stay set.
        if (layerBlack.color.a <= 0)
            doFadeOut = false;
    }
    
    public virtual void OnTriggerEnter(Collider player)
    {
        if (player.tag == "Player")
        {
            doFadeIn = true;
            doFadeOut = true;
        }
    }
}
