/*
 * When the player touches this coin, the shared coin sound plays, the coin deactivates, and the
 * HUD counts it through getCoin2.
 */
using UnityEngine;

[System.Serializable]
public class coin2 : MonoBehaviour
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
            coinAudio.Play();
            // Deactivating the coin stops further triggers, so each coin is counted once.
            gameObject.SetActive(false);
            hud.getCoin2();
        }
    }
}
