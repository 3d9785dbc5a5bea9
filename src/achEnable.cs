/*
 * Grows the local x scale by speed per second until it reaches targetLocalScaleX, then disables
 * itself so Update stops. The last step can go a little past the target.
 */
using System;
using UnityEngine;

[Serializable]
public class achEnable : MonoBehaviour
{
	public float targetLocalScaleX;
	public float speed;
	
	public achEnable()
	{
		this.speed = 1.00000f;
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if (this.transform.localScale.x < this.targetLocalScaleX)
		{
			Vector3 scale = this.transform.localScale;
			scale.x += Time.deltaTime * this.speed;
			this.transform.localScale = scale;
		}
		else
		{
			this.enabled = false;
		}
	}
}
