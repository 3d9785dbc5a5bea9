using UnityEngine;
using System.Collections;

/// <summary>
/// Back button from chapters to the start screen.
/// </summary>
public class back1Button : MonoBehaviour 
{
	public GameObject chaptersButtons;
	public GameObject startButton;

	GameObject logo;

	void Start ()
	{
		logo = GameObject.Find("logo");
	}

	public void back1 ()
	{	
		// The coroutine runs on this object and must finish before this object is deactivated at
		// its end.
		StartCoroutine(c());
		startButton.SetActive(true);
		startButton.SendMessage("fadeIn");

		logo.SendMessage("fadeIn");
		    
	}
	public IEnumerator c ()
	{
		int count = chaptersButtons.transform.childCount;
	    
	    for(int i = 0; i < count; i++)
	    {
	    	chaptersButtons.transform.GetChild(i).SendMessage("fadeOut", SendMessageOptions.DontRequireReceiver);
	    }

	    // Wait for the fades before hiding the panel; at speed 0.02 and 120 scale the alpha drops
	    // about 2.4 per second, so roughly 0.42 s to go from 1 to 0.
	    yield return new WaitForSeconds(0.42f);

		chaptersButtons.SetActive(false);
	    this.gameObject.SetActive(false);
	}


}
