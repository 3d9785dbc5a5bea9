/*
 * Eases this object's x toward the target's each frame with Mathf.SmoothDamp over about smoothTime
 * seconds, and y as well when yFollow is set. velocity carries the damping speed between frames,
 * one component per axis.
 */
using System;
using UnityEngine;

[Serializable]
public class SmoothFollow2D : MonoBehaviour
{
	public Transform target;
	public float smoothTime = 0.3f;
	private Transform thisTransform;
	private Vector2 velocity;
	public bool yFollow = false;

	public virtual void Start()
	{
		thisTransform = transform;
	}

	public virtual void Update()
	{
		float newPosition = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
		thisTransform.position = new Vector3(newPosition, thisTransform.position.y, thisTransform.position.z);

		if (yFollow == true)
		{
			newPosition = Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTime);
			thisTransform.position = new Vector3(thisTransform.position.x, newPosition, thisTransform.position.z);
		}
	}
}
