/*
 * Loads the scene whose name is passed to loadLevel, replacing the current scene.
 */
using UnityEngine;

public class uiLevelLoader : MonoBehaviour 
{

	void Start () {
	
	}

	public void loadLevel (string levelname) 
	{
		Application.LoadLevel(levelname);
	}
}
