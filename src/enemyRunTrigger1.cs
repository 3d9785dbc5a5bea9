/*
 * A one-shot trigger that starts an enemyH moving on the player's first entry. It can also show an
 * enemy hidden at Start and enable a given collider.
 */
using System;

[Serializable]
public class enemyRunTrigger1 : UnityEngine.MonoBehaviour
{
    public enemyH enemy;
    public UnityEngine.BoxCollider enemyCollider;
    public bool comesFromOut;
    private bool done;
    public virtual void Start()
    {
        if (this.comesFromOut) this.enemy.gameObject.SetActive(false);
    }
    public virtual void OnTriggerEnter(UnityEngine.Collider player)
    {
        if (player.tag == "Player" && !this.done)
        {
            if (this.comesFromOut) this.enemy.gameObject.SetActive(true);
            this.enemy.move = true;
            if (this.enemyCollider) this.enemyCollider.enabled = true;
            this.done = true;
        }
    }
}
