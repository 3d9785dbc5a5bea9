/*
 * Handles the in-game canvas buttons for starting, pausing, resuming, retrying and leaving a run,
 * and a coin balance kept in PlayerPrefs under "coins". Each reward button opens an external page,
 * adds coins, stores a one-time flag and hides that offer and its copy on the spell menu.
 * saveMeEnable reads the same flags whenever its menu is enabled. Pausing and the spell menu
 * freeze play by setting Time.timeScale to 0. Resume, retry, exit and the spell paths set it back
 * to 1. The spell costs 100 coins and is bought through checkSpell, which switches it on in the
 * SidescrollControl.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class canvasActions : MonoBehaviour {
	
	public SidescrollControl controller;
	public GameObject gameButtons;
	public GameObject startButton;
	
	public GameObject pauseMenu;

	public Text coinText;
	public Text coinTextSpell;
	public AudioSource sfxGetCoin;
	public GameObject ala;
	public GameObject alaSpell;
	public GameObject crash;
	public GameObject crashSpell;
	public GameObject rate;
	public GameObject rateSpell;
	public GameObject fb;
	public GameObject fbSpell;

	public GameObject spellMenu;

    public GameObject tapsellErrorUI;

	void Start () {
		
		// PlayerPrefs.GetInt gives 0 for a missing key, so the first launch shows 0; adding
		// string.Empty turns the int into text.
		coinText.text = string.Empty + PlayerPrefs.GetInt ("coins"); 
		// Overwrites any AudioSource assigned in the Inspector with the one found on the object
		// named "sfxCoin".
		sfxGetCoin = (AudioSource)GameObject.Find("sfxCoin").GetComponent(typeof(AudioSource));

	}



	public void StartButton(){
		
		gameButtons.SetActive(true);
		startButton.SetActive(false);
		controller.moveR = true;
		
		
	}
	public void RetryButton(){
		
		// Time.timeScale is global and carries over a scene load, so it is set back to 1 before
		// reloading; otherwise a run restarted from a paused or slowed state would stay frozen or
		// slow.
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
		
		
	}
	public void PauseButton(){
		
		
		pauseMenu.SetActive(true);
		gameButtons.SetActive(false);
		// A timeScale of 0 stops physics and scaled-time waits until ResumeButton puts it back to
		// 1 and swaps the menus back.
		Time.timeScale = 0;
		
	}
	public void ResumeButton(){
		
		
		pauseMenu.SetActive(false);
		gameButtons.SetActive(true);
		Time.timeScale = 1;
		
	}
	public void MenuButton(){
		
		Application.LoadLevel("main");
		
	}




	public void installAla(){
		
		Application.OpenURL("https://cafebazaar.ir/app/ir.examplestudio.Aladdin/?l=fa");
		// Every reward saves the new total first and then rebuilds the label from PlayerPrefs, so
		// the text always matches the stored value; the stored flag keeps this offer hidden on
		// later menus.
		PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt("coins")+50);
		PlayerPrefs.SetInt ("ala" , 1);
		coinText.text = string.Empty + PlayerPrefs.GetInt ("coins"); 
		ala.SetActive(false);
		alaSpell.SetActive(false);
		sfxGetCoin.Play();

	}
	public void rateApp(){
		
		Application.OpenURL("bazaar://details?id=com.examplestudio.epicsword");
		PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt("coins")+100);
		PlayerPrefs.SetInt ("rate" , 1);
		coinText.text = string.Empty + PlayerPrefs.GetInt ("coins"); 
		rate.SetActive(false);
		rateSpell.SetActive(false);
		sfxGetCoin.Play();
		
	}
	public void like(){
		
		Application.OpenURL("http://m.facebook.com/examplestudio");
		PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt("coins")+100);
		PlayerPrefs.SetInt ("fb" , 1);
		coinText.text = string.Empty + PlayerPrefs.GetInt ("coins"); 
		fb.SetActive(false);
		fbSpell.SetActive(false);
		sfxGetCoin.Play();
		
	}

	public void installCrash(){
		
		Application.OpenURL("https://cafebazaar.ir/app/com.examplestudio.CrashFree/?l=fa");
		PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt("coins")+50);
		PlayerPrefs.SetInt ("crash" , 1);
		coinText.text = string.Empty + PlayerPrefs.GetInt ("coins"); 
		sfxGetCoin.Play();
		
		crash.SetActive(false);
		crashSpell.SetActive(false);
		
	}
	
	
	/// <summary>
	/// Takes 100 from "coins". Nothing here stops the value going below zero.
	/// </summary>
	public void getCoin(){
		
		PlayerPrefs.SetInt ("coins" , PlayerPrefs.GetInt("coins")-100);
		coinText.text = string.Empty + PlayerPrefs.GetInt ("coins");
		
	}
	public void buyCoin(){
		
		PlayerPrefs.SetInt ("coins" , PlayerPrefs.GetInt("coins")+1000);
		coinText.text = string.Empty + PlayerPrefs.GetInt ("coins");
		coinTextSpell.text = string.Empty + PlayerPrefs.GetInt ("coins");
		sfxGetCoin.Play();
		// Here addCount is set straight to 1000, while adSeen raises it by one for each rewarded
		// ad.
		PlayerPrefs.SetInt ("addCount" , 1000);
		
	}
	public void adSeen(){
		
		PlayerPrefs.SetInt ("coins" , PlayerPrefs.GetInt("coins")+100);
		coinText.text = string.Empty + PlayerPrefs.GetInt ("coins");
		coinTextSpell.text = string.Empty + PlayerPrefs.GetInt ("coins");
		sfxGetCoin.Play();
		PlayerPrefs.SetInt ("addCount" , PlayerPrefs.GetInt("addCount")+1);
		
	}
	
	public void showAdd(){
		// Only sends the request to the object found by name; no coins are given here, and adSeen
		// is the method that credits them.
		GameObject.Find("unityAds").SendMessage("ShowRewardedAd");
	}
	public void iAP(){
		GameObject.Find("soomla").SendMessage("buy");
	}
	
	public void spellActive(){
		
		checkSpell();
		
	}
	public void spellActiveNo(){
		
		spellMenu.SetActive(false);
		Time.timeScale = 1;
		
	}
	
	public void checkSpell(){
		// With fewer than 100 coins nothing happens, so the spell menu stays open and time stays
		// frozen from openSpellMenu; with 150 coins, getCoin leaves 50.
		if(PlayerPrefs.GetInt ("coins") >= 100){
			getCoin();
			spellMenu.SetActive(false);
			controller.spellActive = true;
			// spellActive is set before spellButtonEvent runs, so the controller already sees the
			// spell as on when the event fires.
			controller.spellButtonEvent();
			Time.timeScale = 1;
		}
	}
	
	public void openSpellMenu(){
		
		spellMenu.SetActive(true);
		Time.timeScale = 0;
		
	}

	public void exit () {
				
		Time.timeScale = 1;
		// The object is checked for before sending, so the menu still loads in a scene without it.
		if(GameObject.Find("+SFX"))
			GameObject.Find("+SFX").SendMessage("playNewMusic");
		Application.LoadLevel("main");
	}

	public void ShowLB () {
		if(GameObject.Find("GPG"))
			GameObject.Find("GPG").SendMessage("ShowLB");
	}

    public void TapsellError()
    {
        tapsellErrorUI.SetActive(true);
    }
	
}
