/*
 * Runs one enemy in a side-scrolling level. Update moves the enemy's parent until both set
 * distances from its start are reached, and OnTriggerEnter decides each contact with the player or
 * a missile. When the player touches it with canKill set, the enemy either dies (its life is zero
 * or the player has power) or takes a hit that costs a life and knocks it back. Without canKill,
 * the enemy attacks the player instead, and a missile always kills it. Each kill runs GetPoint,
 * which spawns point effects, reports a score scaled by the starting life and then destroys this
 * component.
 */
using System.Collections;
using UnityEngine;
using System;

[Serializable]
public class enemyH : UnityEngine.MonoBehaviour
{
    public SidescrollControl controller;
    public deathTrigger playerDeathTrigger;
    /// <summary>
    /// Update moves the enemy only while this is true. Hits, kills and reaching both limits clear
    /// it; the hit recovery and enemyRunTrigger1 set it.
    /// </summary>
    public bool move;
    public float speedZ;
    public float speedY;
    /// <summary>
    /// Limits on the distance from the parent's start position in x (dZ) and y (dY). A limit of
    /// zero turns that axis off, because the distance is never under zero.
    /// </summary>
    public float dZ;
    public float dY;
    private float startX;
    private float startY;
    public UnityEngine.Animator anim;
    public UnityEngine.GameObject blood;
    public UnityEngine.Rigidbody rg;
    public int life;
    public manager manager;
    /// <summary>
    /// Markers for the remaining lives. A hit hides lives[life] before life is decremented, so with
    /// life 2 it hides element 2 and life becomes 1.
    /// </summary>
    public UnityEngine.GameObject[] lives;
    public string deathAnimName;
    public string idleAnimName;
    public int attackForce;
    public UnityEngine.GameObject web;
    public UnityEngine.AudioSource sfxHit;
    public UnityEngine.AudioSource sfxDie;
    public UnityEngine.AudioSource sfxKill;
    public bool done;
    public UnityEngine.GameObject pointEffect;
    private int startLife;
    private bool dead;
    /// <summary>
    /// Base score of 3, which GetPoint raises by 2 for each starting-life tier.
    /// </summary>
    private int bonusPoints;
    public enemyH()
    {
        this.deathAnimName = "die2";
        this.idleAnimName = "idle_lookaround";
        this.attackForce = 50000;
        this.bonusPoints = 3;
    }
    public virtual void Start()
    {
        this.startLife = this.life;
        // These objects are found by name in every Start, replacing any inspector values, so the
        // scene needs objects named Player and manager.
        this.controller = (SidescrollControl)UnityEngine.GameObject.Find("Player").GetComponent("SidescrollControl");
        this.playerDeathTrigger = (deathTrigger)UnityEngine.GameObject.Find("Player").GetComponent("deathTrigger");
        this.manager = (manager)UnityEngine.GameObject.Find("manager").GetComponent("manager");
        this.startX = this.transform.parent.transform.localPosition.x;
        this.startY = this.transform.parent.transform.localPosition.y;
        this.anim.CrossFade(this.idleAnimName, 0);
        this.rg = this.GetComponent<UnityEngine.Rigidbody>();
        this.sfxHit = (UnityEngine.AudioSource)UnityEngine.GameObject.Find("zombieHit").GetComponent(typeof(UnityEngine.AudioSource));
        this.sfxDie = (UnityEngine.AudioSource)UnityEngine.GameObject.Find("zombieDie").GetComponent(typeof(UnityEngine.AudioSource));
        this.sfxKill = (UnityEngine.AudioSource)UnityEngine.GameObject.Find("zombieKill").GetComponent(typeof(UnityEngine.AudioSource));
    }
    public virtual void OnTriggerExit(UnityEngine.Collider player)
    {
        // Clearing done lets the next entry strike again. If the exit comes within 0.4 s of a hit,
        // it also lets that hit's coroutine play the recovery.
        if (player.tag == "Player" && player.isTrigger) this.done = false;
    }
    public virtual IEnumerator OnTriggerEnter(UnityEngine.Collider player)
    {
        // The else below belongs to the canKill check, so a player entry while canKill is false
        // makes the enemy attack.
        if (player.tag == "Player" && player.isTrigger)
            if (this.controller.canKill)
            {
                // Death runs when life is already zero or the player has power. The hit branch
                // below runs only otherwise, so the two branches never both run on one entry.
                if (this.life <= 0 || this.controller.gotPower)
                {
                    if (this.sfxDie) this.sfxDie.Play();
                    if (this.web) this.web.SetActive(false);
                    if (this.blood) this.blood.SetActive(true);
                    this.anim.CrossFade(this.deathAnimName, 0);
                    this.move = false;
                    ((UnityEngine.BoxCollider)this.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
                    this.manager.killed();
                    // Only the first marker is hidden, unless the power preference is 1, in which
                    // case every marker is hidden.
                    if (this.lives.Length > 0) this.lives[0].SetActive(false);
                    if (UnityEngine.PlayerPrefs.GetInt("power") == 1)
                    {
                        for (int i = 0; i < this.lives.Length; i++) this.lives[i].SetActive(false);
                    }
                    this.dead = true;
                    // dead stays set, so Update no longer switches the animation back to Run.
                    this.StartCoroutine_Auto(this.GetPoint());
                }
                else if (this.life > 0 && !this.done && player.isTrigger)
                {
                    this.done = true;
                    // canKill is cleared, so a later contact falls into the attack branch until
                    // something sets canKill again.
                    this.controller.canKill = false;
                    if (this.sfxHit) this.sfxHit.Play();
                    this.lives[this.life].SetActive(false);
                    this.move = false;
                    // The knockback is harder above speed 4. With attackForce 50000 that is 85000
                    // or 75000 to the right when isR is set, and 100000 or 75000 to the left when
                    // isL is set.
                    if (this.controller.isR)
                        if (this.controller.speed > 4) this.rg.AddForce(UnityEngine.Vector3.right * this.attackForce * 1.7f);
                        else this.rg.AddForce(UnityEngine.Vector3.right * this.attackForce * 1.5f);
                    if (this.controller.isL)
                        if (this.controller.speed > 4) this.rg.AddForce(UnityEngine.Vector3.right * this.attackForce * -2);
                        else this.rg.AddForce(UnityEngine.Vector3.right * this.attackForce * -1.5f);
                    this.anim.CrossFade("Hit", 0);
                    this.life--;
                    // If done is still set after the pause, because the player has not left, the
                    // enemy stays stopped and skips the recover step.
                    yield return new UnityEngine.WaitForSeconds(0.4f);
                    if (!this.done)
                    {
                        this.anim.CrossFade("recover", 0.2f);
                        yield return new UnityEngine.WaitForSeconds(1);
                        this.move = true;
                    }
                }
            }
            else
            {
                // The enemy wins the contact: it attacks, starts the player's Died coroutine and
                // returns to idle after a second, with move left false.
                UnityEngine.Debug.Log("die");
                this.move = false;
                if (this.sfxKill) this.sfxKill.Play();
                this.anim.CrossFade("attack2", 0);
                this.StartCoroutine_Auto(this.playerDeathTrigger.Died());
                yield return new UnityEngine.WaitForSeconds(1);
                this.anim.CrossFade(this.idleAnimName, 0);
            }
        // This is checked apart from the player branch, so a missile kills the enemy whatever its
        // life or the player's state.
        if (player.tag == "missile")
        {
            if (this.sfxDie) this.sfxDie.Play();
            if (this.web) this.web.SetActive(false);
            if (this.blood) this.blood.SetActive(true);
            this.anim.CrossFade(this.deathAnimName, 0);
            this.move = false;
            this.manager.killed();
            ((UnityEngine.BoxCollider)this.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
            this.enabled = false;
            for (int j = 0; j < this.lives.Length; j++) this.lives[j].SetActive(false);
            this.StartCoroutine_Auto(this.GetPoint());
        }
    }
    public virtual void Update()
    {
        if (this.move)
        {
            // Steps the parent along the negated right axis of this transform, scaled by speedZ,
            // while the x distance from startX is under dZ.
            if (UnityEngine.Mathf.Abs(this.transform.parent.transform.localPosition.x - this.startX) < this.dZ)
                this.transform.parent.transform.Translate(this.transform.right * -this.speedZ * UnityEngine.Time.deltaTime);
            // Vertical movement by speedY runs while the distance from the start is under dY.
            if (UnityEngine.Mathf.Abs(this.transform.parent.transform.localPosition.y - this.startY) < this.dY)
                this.transform.parent.transform.Translate(UnityEngine.Vector3.up * this.speedY * UnityEngine.Time.deltaTime);
            // Movement stops only when both distances have reached their limits. With dZ 5 and dY
            // 0, the enemy idles once it is at least 5 units from startX in x, and the last frame
            // can overshoot slightly.
            if (UnityEngine.Mathf.Abs(this.transform.parent.transform.localPosition.y - this.startY) >= this.dY)
                if (UnityEngine.Mathf.Abs(this.transform.parent.transform.localPosition.x - this.startX) >= this.dZ)
                {
                    this.anim.CrossFade("Idle", 0.3f);
                    this.move = false;
                    return;
                }
            if (!this.dead) this.anim.CrossFade("Run", 0);
        }
    }
    /// <summary>
    /// Spawns point effects at random x offsets of 0 to 2 units, with random waits of up to a third
    /// of a second. Three are always spawned, plus two more for each of startLife above 0, 1 and 2.
    /// The score follows the same tiers: 3, 5, 7 or 9.
    /// </summary>
    public virtual IEnumerator GetPoint()
    {
        UnityEngine.Object.Instantiate(this.pointEffect, this.transform.position + new UnityEngine.Vector3(UnityEngine.Random.value * 2, 0, 0), UnityEngine.Quaternion.identity);
        yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.value / 3);
        UnityEngine.Object.Instantiate(this.pointEffect, this.transform.position + new UnityEngine.Vector3(UnityEngine.Random.value * 2, 0, 0), UnityEngine.Quaternion.identity);
        yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.value / 3);
        UnityEngine.Object.Instantiate(this.pointEffect, this.transform.position + new UnityEngine.Vector3(UnityEngine.Random.value * 2, 0, 0), UnityEngine.Quaternion.identity);
        if (this.startLife > 0)
        {
            yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.value / 3);
            UnityEngine.Object.Instantiate(this.pointEffect, this.transform.position + new UnityEngine.Vector3(UnityEngine.Random.value * 2, 0, 0), UnityEngine.Quaternion.identity);
            yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.value / 3);
            UnityEngine.Object.Instantiate(this.pointEffect, this.transform.position + new UnityEngine.Vector3(UnityEngine.Random.value * 2, 0, 0), UnityEngine.Quaternion.identity);
            this.bonusPoints = this.bonusPoints + 2;
        }
        if (this.startLife > 1)
        {
            yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.value / 3);
            UnityEngine.Object.Instantiate(this.pointEffect, this.transform.position + new UnityEngine.Vector3(UnityEngine.Random.value * 2, 0, 0), UnityEngine.Quaternion.identity);
            yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.value / 3);
            UnityEngine.Object.Instantiate(this.pointEffect, this.transform.position + new UnityEngine.Vector3(UnityEngine.Random.value * 2, 0, 0), UnityEngine.Quaternion.identity);
            this.bonusPoints = this.bonusPoints + 2;
        }
        if (this.startLife > 2)
        {
            yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.value / 3);
            UnityEngine.Object.Instantiate(this.pointEffect, this.transform.position + new UnityEngine.Vector3(UnityEngine.Random.value * 2, 0, 0), UnityEngine.Quaternion.identity);
            yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.value / 3);
            UnityEngine.Object.Instantiate(this.pointEffect, this.transform.position + new UnityEngine.Vector3(UnityEngine.Random.value * 2, 0, 0), UnityEngine.Quaternion.identity);
            this.bonusPoints = this.bonusPoints + 2;
        }
        // Only this component is destroyed; the GameObject and the spawned effects remain.
        this.manager.GetPoint(this.bonusPoints);
        UnityEngine.Object.Destroy(this);
    }
}
