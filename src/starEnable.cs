/*
 * Animates a medal or star into view. Each frame it fades the sprite in and shrinks its scale
 * toward the target sizes. Once y has reached its target, doEffect runs a single time, guarded by
 * the done flag. doEffect spawns an effect, sets full opacity, and then spawns point bursts at
 * random short intervals before adding points through the manager found in Start. The points
 * depend on the object's name: 3 for "medal1" after three bursts, 5 for "medal2" after four, and 7
 * for "medal3" after five.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class starEnable : MonoBehaviour {
	
	public float targetLocalScaleX;
	public float targetLocalScaleY;
	public GameObject effect;
	public SpriteRenderer sprite ;
	bool done;
	
	public GameObject pointEffect;
	
	private manager manager;
	
	
	void Start () {
		
		manager = (manager) GameObject.Find("manager").GetComponent("manager");
		
		
	}
	
	void Update () {
		
		Color color1 = sprite.color;
		// Alpha rises by 4 per second, so a sprite starting fully clear reaches 1 in about a
		// quarter of a second.
		color1.a = sprite.color.a + Time.deltaTime*4;
		sprite.color = color1;

		
		if(this.transform.localScale.x > targetLocalScaleX){
			Vector3 scaleX = this.transform.localScale;
			scaleX.x = this.transform.localScale.x - Time.deltaTime*2;
			this.transform.localScale = scaleX;
		}
		if(this.transform.localScale.y > targetLocalScaleY){
			Vector3 scaleY = this.transform.localScale;
			scaleY.y = this.transform.localScale.y - Time.deltaTime*2;
			this.transform.localScale = scaleY;
		}
		else
			if(done == false){
				StartCoroutine(doEffect());
				done = true;
			}
		
	}
	
	IEnumerator doEffect () {
		
		Instantiate(effect, transform.position, Quaternion.identity);
		
		Color color1 = sprite.color;
		color1.a = 1;
		sprite.color = color1;
		
		
		
		// Each wait lasts between 0 and a third of a second, so the first three bursts land within
		// about one second.
		yield return new WaitForSeconds(Random.value/3);
		Instantiate(pointEffect, transform.position, Quaternion.identity);
		yield return new WaitForSeconds(Random.value/3);
		Instantiate(pointEffect, transform.position, Quaternion.identity);
		yield return new WaitForSeconds(Random.value/3);
		Instantiate(pointEffect, transform.position, Quaternion.identity);
		
		if(gameObject.name == "medal1")
			manager.GetPoint(3);
		
		if(gameObject.name == "medal2"){
			yield return new WaitForSeconds(Random.value/3);
			Instantiate(pointEffect, transform.position, Quaternion.identity);
			manager.GetPoint(5);
		}
		
		if(gameObject.name == "medal3"){
			yield return new WaitForSeconds(Random.value/3);
			Instantiate(pointEffect, transform.position, Quaternion.identity);
			yield return new WaitForSeconds(Random.value/3);
			Instantiate(pointEffect, transform.position, Quaternion.identity);
			manager.GetPoint(7);
		}
	}
	
}
