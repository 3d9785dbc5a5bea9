using UnityEngine;

/// <summary>
/// Times the level from startTimer. getTimeStar answers the end menu with ifGotTimeStar when the
/// level took no longer than targetTime, and says nothing otherwise.
/// </summary>
[System.Serializable]
public class timer : MonoBehaviour {
	
	public GameObject endMenu;
	public float targetTime;
	
	private float startTime;
	
	void startTimer () {
		
		startTime = Time.time;
		
	}
	
	void getTimeStar () {
		
		if(Time.time - startTime <= targetTime)
			endMenu.SendMessage("ifGotTimeStar");
		
	}
}
