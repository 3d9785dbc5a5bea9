/*
 * Walks the object back and forth between xStart minus distance and xStart at speedMulti units per
 * second, and flips its rotation at each end.
 */
using System;
using UnityEngine;

[Serializable]
public class babaeiWalk : MonoBehaviour
{
	private float xStart;
	public float distance;

	private float speed;
	private float rotation;

	public int speedMulti;

	public virtual void Start()
	{
		xStart = transform.position.x;
	}

	public virtual void Update()
	{
		if (transform.position.x <= xStart - distance)
		{
			speed = speedMulti;
			rotation = 180;
		}

		// At start x equals xStart, so the first frame already sets the object heading left.
		if (transform.position.x >= xStart)
		{
			speed = -1 * speedMulti;
			rotation = 0;
		}

		transform.position = new Vector3(transform.position.x + (speed * Time.deltaTime), transform.position.y, transform.position.z);

		Quaternion newRotation = transform.rotation;
		newRotation.y = rotation;
		transform.rotation = newRotation;
	}
}
