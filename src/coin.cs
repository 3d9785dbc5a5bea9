/*
 * When the player touches the coin, the shared coin sound plays, the coin deactivates, and the HUD
 * counts it through getCoin1.
 */
using UnityEngine;

[System.Serializable]
public class coin : MonoBehaviour
{
    private AudioSource coinAudio;
    private hudManager hud;
    
    public virtual void Start()
    {
        coinAudio = (AudioSource)GameObject.Find("audioCoin").GetComponent(typeof(AudioSource));
        hud = (hudManager)GameObject.Find("hudManager").GetComponent(typeof(hudManager));
    }
    
    public virtual void OnTriggerEnter(Collider player)
    {
        if (player.tag == "Player")
        {
            // The sound comes from the separate "audioCoin" object, so it keeps playing after this
            // coin is deactivated.
            coinAudio.Play();
            gameObject.SetActive(false);
            hud.getCoin1();
        }
    }
}
