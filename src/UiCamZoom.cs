/*
 * Slides this object along its local z axis toward a target set by zoomIn or zoomOut, at 10 units
 * per second, with Update stepping it each frame; for example, going from z 0 to 5 takes half a
 * second.
 */
using UnityEngine;

public class UiCamZoom : MonoBehaviour
{
	bool doZoomIn;
	bool doZoomOut;

	float newZoom;
	
	void Start ()
	{
		doZoomIn = false;
		doZoomOut = false;
	}
	
	void Update ()
	{
		if(doZoomIn)
		{
			if(transform.localPosition.z < newZoom)
			{
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + 10 * Time.deltaTime);
			}
		    
		}

		if(doZoomOut)
		{
			if(transform.localPosition.z > newZoom)
			{
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - 10 * Time.deltaTime);
			}
		    
		}
	}
	public void zoomIn(float z)
	{
		doZoomIn = true;
		newZoom = z;
	}
	public void zoomOut(float z)
	{
		doZoomOut = true;
		newZoom = z;
	}
}
