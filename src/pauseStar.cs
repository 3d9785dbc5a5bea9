/*
 * On every enable, restores this Image's alpha to 1, undoing any earlier fade.
 */
using UnityEngine;


public class pauseStar : MonoBehaviour 
{	
	void Start () 
	{

	}
	void OnEnable ()
	{
		Color color = (GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).color;
		color.a = 1;
		(GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image).color = color;
	}
}
