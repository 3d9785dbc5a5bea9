/*
 * Drives one enemy that walks a set distance while move is true and reacts to contact. A player
 * who can kill either finishes it, when its life is gone or the player has power, or costs it one
 * life and knocks it back; otherwise the player is killed. A missile kills it outright. Each death
 * reports to the manager and runs GetPoint.
 */
using UnityEngine;

using System.Collections;



public class enemy1 : MonoBehaviour

{

//setUp

public SidescrollControl controller;

public deathTrigger playerDeathTrigger;


public bool move;

public float speedZ;



public float speedY;

/// <summary>
/// With dY, how far local x and y may move from the start before that axis stops; zero keeps the
/// axis still.
/// </summary>
public float dZ;



public float dY;

private float startX;

private float startY;

public Animation anim;

public GameObject blood;

public Rigidbody rg;

public int life;

public manager manager;

public GameObject[] lives;

public string deathAnimName = "die2";

public string idleAnimName = "idle_lookaround";

public int attackForce = 50000;



public GameObject web;

public AudioSource sfxHit;

public AudioSource sfxDie;

public AudioSource sfxKill;

/// <summary>
/// Set on a hit; the follow-up attack runs only if OnTriggerExit clears it within 0.4 s.
/// </summary>
public bool done;
public GameObject pointEffect;
private int startLife;
private int bonusPoints = 3;



public void Start ()

{

startLife = life;

//Get player controller

controller = (SidescrollControl)GameObject.Find("Player").GetComponent("SidescrollControl");

playerDeathTrigger = (deathTrigger)GameObject.Find("Player").GetComponent("deathTrigger");


this.manager = (manager)GameObject.Find("manager").GetComponent("manager");

startX = transform.localPosition.x;

startY = transform.localPosition.y;

anim = GetComponent<Animation>();

anim.CrossFade(idleAnimName, 0);

rg = GetComponent<Rigidbody>();

sfxHit = GameObject.Find("gorazHit").GetComponent<AudioSource>();

sfxDie = GameObject.Find("gorazDie").GetComponent<AudioSource>();

sfxKill = GameObject.Find("gorazKill").GetComponent<AudioSource>();





}



public void OnTriggerExit (Collider player)

{

//Is the entering object the player?

if (player.tag == "Player" && player.isTrigger){

done  = false;
}


}




public IEnumerator OnTriggerEnter (Collider player)

{


	

//Is the entering object the player?

if (player.tag == "Player"){



if(controller.canKill){

// Also taken with life left when the player has power.
if(life <=0 || controller.gotPower == true){

if(sfxDie) sfxDie.Play();

if(web)web.SetActive(false);

if(blood)blood.SetActive(true);

anim.CrossFade(deathAnimName, 0);

move = false;

GetComponent<BoxCollider>().enabled = false;

this.manager.killed();



if(lives.Length > 0)lives[0].SetActive(false);

// The power setting hides every marker, not just the first.
if(PlayerPrefs.GetInt("power") == 1){

for(int i = 0; i < lives.Length ; i++)	lives[i].SetActive(false);

}

StartCoroutine(GetPoint());

}

else if(life > 0 && done == false && player.isTrigger){

done = true;

controller.canKill = false;

if(sfxHit) sfxHit.Play();

// Indexed by life before it drops, so lives needs life + 1 entries; life 2 hides lives[2], then
// lives[1], then the next contact kills.
lives[life].SetActive(false);

move = false;

// With the default attackForce, pushes 100000 at player speed 4 or less, otherwise 150000.
if(controller.speed <= 4) rg.AddForce(Vector3.right*attackForce*2); else rg.AddForce(Vector3.right*attackForce*3);





anim.CrossFade("die2", 0);

life--;

yield return new WaitForSeconds(0.4f);

if(done == false){

anim.CrossFade("attack1", 0.2f);

yield return new WaitForSeconds(0.5f);

move = true;

}



}


}
else{
// The player could not kill: its death coroutine starts and after a second the enemy idles unless
// attack1 is playing.
move = false;
if(sfxKill) sfxKill.Play();
anim.CrossFade("attack2", 0);
StartCoroutine(playerDeathTrigger.Died());
yield return new WaitForSeconds(1);

if(anim.IsPlaying("attack1") ==false)
anim.CrossFade(idleAnimName, 0);
}
}



//Is the entering object a missile?

 if (player.tag == "missile"){

if(sfxDie) sfxDie.Play();

if(web)web.SetActive(false);

blood.SetActive(true);
anim.CrossFade(deathAnimName, 0);

move = false;

this.manager.killed();

GetComponent<BoxCollider>().enabled = false;

this.enabled = false;

for(int i = 0; i < lives.Length ; i++)	lives[i].SetActive(false);

StartCoroutine(GetPoint());

}



}



//update

public void Update ()

{

if(move){



// Progress is checked on local x while the step is along local forward; if they line up, dZ 3 at
// speedZ 2 takes about 1.5 s.
if (Mathf.Abs (transform.localPosition.x-startX)>= dZ) {

} else {

transform.Translate(Vector3.forward * speedZ * Time.deltaTime);

}



if (Mathf.Abs (transform.localPosition.y-startY)>= dY) {

} else {

transform.Translate(Vector2.up * speedY * Time.deltaTime);

}





// Once both axes reach their limits, it idles and clears move.
if(Mathf.Abs (transform.localPosition.y-startY)< dY || Mathf.Abs (transform.localPosition.x-startX) <dZ){

anim.CrossFade("run", 0);

}else{

anim.CrossFade("idle", 0.3f);

move = false;

}

}

}
/// <summary>
/// Spawns three effects, then two more and 2 extra points for each starting-life tier above 0, 1
/// and 2; starting life 2 gives 7 effects and 7 points.
/// </summary>
public IEnumerator GetPoint()
{
//instantiate point and wait
Instantiate(pointEffect,transform.position + new Vector3(Random.value*2,0,0),Quaternion.identity);
yield return new WaitForSeconds(Random.value/3);
Instantiate(pointEffect, transform.position + new Vector3(Random.value*2,0,0), Quaternion.identity);
yield return new WaitForSeconds(Random.value/3);
Instantiate(pointEffect,transform.position + new Vector3(Random.value*2,0,0), Quaternion.identity);
if(startLife >0)
{
yield return new WaitForSeconds(Random.value/3);
Instantiate(pointEffect,transform.position + new Vector3(Random.value*2,0,0), Quaternion.identity);
yield return new WaitForSeconds(Random.value/3);
Instantiate(pointEffect,transform.position + new Vector3(Random.value*2,0,0), Quaternion.identity);
bonusPoints +=2;
}

if(startLife >1)
{
yield return new WaitForSeconds(Random.value/3);
Instantiate(pointEffect,transform.position + new Vector3(Random.value*2,0,0), Quaternion.identity);
yield return new WaitForSeconds(Random.value/3);
Instantiate(pointEffect,transform.position + new Vector3(Random.value*2,0,0), Quaternion.identity);
bonusPoints +=2;
}
if(startLife >2)
{
yield return new WaitForSeconds(Random.value/3);
Instantiate(pointEffect,transform.position + new Vector3(Random.value*2,0,0), Quaternion.identity);
yield return new WaitForSeconds(Random.value/3);
Instantiate(pointEffect,transform.position + new Vector3(Random.value*2,0,0), Quaternion.identity);
bonusPoints +=2;
}

this.manager.GetPoint(bonusPoints);
// Removes only this component; the GameObject stays.
Destroy(this);
}
}
