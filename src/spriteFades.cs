/*
 * Fades this SpriteRenderer's alpha on fadeIn or fadeOut messages, each clearing the other's flag.
 * Update steps alpha by speed*120 per second, so at 60 fps the default 0.02 moves it about 0.04
 * per frame.
 */
using UnityEngine;

public class spriteFades : MonoBehaviour 
{
	SpriteRenderer sprite;
	
	bool doFadeOut;
	bool doFadeIn;

	public float speed = 0.02f;


	void Start ()
	{
		sprite = GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;

		doFadeOut = false;
		doFadeIn = false;
	}
	
	void Update () 
	{
		if(doFadeOut)
		{
			if(sprite.color.a > 0)
			{
				sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, sprite.color.a - speed * Time.deltaTime * 120);
			}	    
		}
		if(doFadeIn)
		{
			if(sprite.color.a < 1)
			{
				sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, sprite.color.a + speed * Time.deltaTime * 120);
			}	    
		}
	}
	public void fadeOut ()
	{
		doFadeOut = true;
		doFadeIn = false;
	}
	public void fadeIn ()
	{
		doFadeIn = true;
		doFadeOut = false;
	}
}
