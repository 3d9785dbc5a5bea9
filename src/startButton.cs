/*
 * Runs the in-level HUD. startButtonEvent enables the player's controller and shows the play
 * buttons, and pause and resume toggle the pause menu and freeze time through Time.timeScale. end
 * shows the end menu and hides the player. The retry, home and next handlers load scenes and
 * restore normal time.
 */
using UnityEngine;

public class startButton : MonoBehaviour
{
    public GameObject jumpButton;
    public GameObject slideButton;
    public GameObject hc;
    public GameObject attackButton;
    SidescrollControl controller;
    public GameObject pauseMenu;
    public GameObject pauseButton;
    public GameObject retryButton;
    GameObject player;
    public GameObject endMenu;
    public string nextLevel;

    void Start()
    {
    	// Both lookups need an active object named Player when this starts; controller is used by
    	// startButtonEvent and player by end.
    	controller = GameObject.Find("Player").GetComponent("SidescrollControl") as SidescrollControl;
    	player = GameObject.Find("Player");
    }

    public void startButtonEvent()
    {
        controller.enabled = true;
        jumpButton.SetActive(true);
        attackButton.SetActive(true);
        slideButton.SetActive(true);
        hc.SetActive(false);
        pauseButton.SetActive(true);
        retryButton.SetActive(true);
    }
    public void retryButtonEvent()
    {
    	Application.LoadLevel(Application.loadedLevel);
    	// timeScale must be reset because pausing sets it to 0, and the value carries over across
    	// scene loads.
    	Time.timeScale = 1;
    	// Resets gravity to x 0 and y -9.8 while keeping z; Physics.gravity is global, so changes
    	// made during play would otherwise carry into the next scene.
    	Physics.gravity = new Vector3(0, Physics.gravity.y, Physics.gravity.z);
    	Physics.gravity = new Vector3(Physics.gravity.x, -9.8f, Physics.gravity.z);
    }
    public void homeButtonEvent()
    {
    	Application.LoadLevel("MainMenu");
    	Time.timeScale = 1;
    	Physics.gravity = new Vector3(0, Physics.gravity.y, Physics.gravity.z);
    	Physics.gravity = new Vector3(Physics.gravity.x, -9.8f, Physics.gravity.z);
    }
    public void pauseButtonEvent()
    {
    	pauseMenu.SetActive(true);
    	jumpButton.SetActive(false);
    	slideButton.SetActive(false);
    	attackButton.SetActive(false);
    	retryButton.SetActive(false);
    	pauseButton.SetActive(false);
    	Time.timeScale = 0;
    }
    public void resumeButtonEvent()
    {
    	pauseMenu.SetActive(false);
    	jumpButton.SetActive(true);
    	slideButton.SetActive(true);
    	attackButton.SetActive(true);
    	retryButton.SetActive(true);
    	pauseButton.SetActive(true);
    	Time.timeScale = 1;
    }
    public void nextButtonEvent()
    {
        Time.timeScale = 1;
        Application.LoadLevel(nextLevel);
    }
    public void end()
    {
    	endMenu.SetActive(true);
    	player.SetActive(false);
    	jumpButton.SetActive(false);
    	slideButton.SetActive(false);
    	attackButton.SetActive(false);
    	retryButton.SetActive(false);
    	pauseButton.SetActive(false);
    }
}
