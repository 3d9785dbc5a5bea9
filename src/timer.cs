using UnityEngine;

/// <summary>
/// Times the level from startTimer until its end menu is shown. getTimeStar answers the end menu
/// with ifGotTimeStar when the level took no longer than targetTime, and says nothing otherwise.
/// </summary>
[System.Serializable]
public class timer : MonoBehaviour {
	
	public GameObject endMenu;
	public float targetTime;
	
	private float startTime;
	private float endTime;
	
	void startTimer () {
		
		startTime = Time.time;
		
	}
	
	void Update () {
		
		// The end menu may ask later than it is shown, so the time stops when it shows.
		if(!endMenu.activeInHierarchy)
			endTime = Time.time;
		
	}
	
	void getTimeStar () {
		
		if(endTime - startTime <= targetTime)
			endMenu.SendMessage("ifGotTimeStar");
		
	}
}
