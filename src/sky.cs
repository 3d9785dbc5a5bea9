using UnityEngine;

[System.Serializable]
public class sky : MonoBehaviour {
	
	
	float rotation;
	
	void Start () {
		
		Application.targetFrameRate = 60;
		rotation = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Adds 0.02 per frame, about 1.2 per second at 60 fps. The value grows without bound.
		rotation += .02f ;
		RenderSettings.skybox.SetFloat("_Rotation", rotation);
		
	}
}
