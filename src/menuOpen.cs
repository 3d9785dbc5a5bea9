/*
 * Each time the menu is enabled, its x scale snaps to 0 and then grows by 0.05 per frame, opening
 * in about 20 frames.
 */
using UnityEngine;

public class menuOpen : MonoBehaviour 
{
	public RectTransform rect;

	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(rect.localScale.x < 1) rect.localScale = new Vector3(rect.localScale.x + 0.05f, rect.localScale.y, rect.localScale.z);
	}
	void OnEnable ()
	{
		rect.localScale = new Vector3(0, rect.localScale.y, rect.localScale.z);
	}
}
