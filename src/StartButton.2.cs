/*
 * Runs the main menu's first step: Start hides the chapter and level panels, and startButton fades
 * out the logo, shows the first back button, then calls c to reveal the chapters.
 */
using UnityEngine;

public class StartButton : MonoBehaviour 
{
	public GameObject chaptersButtons;
	public GameObject backButton1;
	
	GameObject logo;

	void Start ()
	{
	  logo = GameObject.Find("logo");
	  // GameObject.Find skips inactive objects, so these panels must start active for Start to
	  // find and hide them.
	  GameObject.Find("Chapters").SetActive(false);
	  GameObject.Find("Levels1").SetActive(false);
	  GameObject.Find("Levels2").SetActive(false);
	  GameObject.Find("Levels3").SetActive(false);
	}
	
	public void startButton ()
	{
		logo.SendMessage("fadeOut");

	    backButton1.SetActive(true);

		c();
	}
	/// <summary>
	/// Shows the chapters and fades each child in, then hides this button.
	/// </summary>
	public void c ()
	{
		chaptersButtons.SetActive(true);

		int count = chaptersButtons.transform.childCount;

	    for(int i = 0; i < count; i++)
	    {
	    		chaptersButtons.transform.GetChild(i).SendMessage("fadeIn", SendMessageOptions.DontRequireReceiver);
	    }

	    this.gameObject.SetActive(false);
	}


}
