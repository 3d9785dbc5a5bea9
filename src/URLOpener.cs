/*
 * Opens url when a left-button release casts a ray from the main camera whose hit is this object's
 * own collider.
 */
using System;
using UnityEngine;

[Serializable]
public class URLOpener : MonoBehaviour
{
	public string url;

	public virtual void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit) && hit.collider == gameObject.GetComponent<Collider>())
			{
				Application.OpenURL(url);
			}
		}
	}
}
