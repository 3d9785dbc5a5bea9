using UnityEngine;

[System.Serializable]
public class sky : MonoBehaviour {
	
	
	float r;
	
	void Start () {
		
		Application.targetFrameRate = 60;
		r = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Adds 0.02 per frame, about 1.2 per second at 60 fps. The value grows without bound.
		r += .02f ;
		RenderSettings.skybox.SetFloat("_Rotation", r);
		
	}
}
