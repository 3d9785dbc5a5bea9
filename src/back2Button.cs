/*
 * Handles the level screen's back button: back2 starts coroutine c, which asks every child of the
 * three level panels to fade out, waits for the fades, then hides this button; the panels
 * themselves stay active.
 */
using UnityEngine;
using System.Collections;

public class back2Button : MonoBehaviour 
{
	public GameObject back1button;

	public RectTransform chaptersRect;
	public GameObject chaptersGameobject;

	public GameObject levelButtons;
	public GameObject levelButtons2;
	public GameObject levelButtons3;
	
	void Start ()
	{
	
	}
	public void back2 ()
	{
		StartCoroutine(c());
	}
	public IEnumerator c ()
	{
		int count = levelButtons.transform.childCount;
		int count2 = levelButtons2.transform.childCount;
		int count3 = levelButtons3.transform.childCount;
	    
	    for(int i = 0; i < count; i++)
	    {
	    	// DontRequireReceiver lets children without a fadeOut method be skipped instead of
	    	// raising an error.
	    	levelButtons.transform.GetChild(i).SendMessage("fadeOut", SendMessageOptions.DontRequireReceiver);
	    }
	    for(int i2 = 0; i2 < count2; i2++)
	    {
	    	levelButtons2.transform.GetChild(i2).SendMessage("fadeOut", SendMessageOptions.DontRequireReceiver);
	    }
	    for(int i3 = 0; i3 < count3; i3++)
	    {
	    	levelButtons3.transform.GetChild(i3).SendMessage("fadeOut", SendMessageOptions.DontRequireReceiver);
	    }

	    // Same 0.42 s wait as back1Button to let the fades play first.
	    yield return new WaitForSeconds(0.42f);

		this.gameObject.SetActive(false);
	}

}
