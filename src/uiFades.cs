/*
 * Fades a UI Image the same way spriteFades does and ties an optional content object to it:
 * fadeOut hides content at once, while during a fade-in content appears only after alpha reaches
 * 0.9.
 */
using UnityEngine;

public class uiFades : MonoBehaviour 
{
	UnityEngine.UI.Image uiImage;

	bool doFadeOut;
	bool doFadeIn;

	public float speed = 0.02f;
	public GameObject content;

	void Start ()
	{
		uiImage = GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image;

		doFadeOut = false;
		doFadeIn = false;

	}
	
	void Update () 
	{
		if(doFadeOut)
		{
			if(uiImage.color.a > 0)
			{
				uiImage.color = new Color(uiImage.color.r, uiImage.color.g, uiImage.color.b, uiImage.color.a - speed * Time.deltaTime * 120);
			}	    
		}
		if(doFadeIn)
		{
			if(uiImage.color.a < 1)
			{
				uiImage.color = new Color(uiImage.color.r, uiImage.color.g, uiImage.color.b, uiImage.color.a + speed * Time.deltaTime * 120);
			}	    
		}
		if(doFadeIn)
		{
			if(uiImage.color.a >= 0.9f)
			{
				// This runs on every fade-in frame, even after alpha stops at 1; Unity's object
				// check skips it when content is unset.
				if(content) content.SetActive(true);
			}
		}
	}
	public void fadeOut ()
	{
		doFadeOut = true;
		doFadeIn = false;
		if(content) content.SetActive(false);
	}
	public void fadeIn ()
	{
		doFadeIn = true;
		doFadeOut = false;
	}
}
