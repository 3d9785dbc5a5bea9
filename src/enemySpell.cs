using System;
using System.Collections;

[Serializable]
public class enemySpell : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject spellEffect;
    public UnityEngine.Transform startTransform;
    private bool done;
    public UnityEngine.Animation enemyAnim;
    public virtual void Start()
    {
    }
    /// <summary>
    /// Casts a spell at the player on entry. done blocks a recast from the entry to the end of the
    /// 0.6 s wait.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(UnityEngine.Collider player)
    {
        if (player.tag == "Player" && !this.done)
        {
            this.done = true;
            this.enemyAnim.CrossFade("attack1", 0);
            // The wait lines the spawn up with the attack animation.
            yield return new UnityEngine.WaitForSeconds(0.25f);
            UnityEngine.GameObject spell = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.spellEffect, this.startTransform.position, UnityEngine.Quaternion.identity);
            spell.SetActive(true);
            yield return new UnityEngine.WaitForSeconds(0.6f);
            this.enemyAnim.CrossFade("walk", 0);
            this.done = false;
        }
    }
}
