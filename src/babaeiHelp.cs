/*
 * Hides df on every frame after the watched babaeiWalk component has been disabled.
 */
using System;
using UnityEngine;

[Serializable]
public class babaeiHelp : MonoBehaviour
{
	public GameObject df;
	public babaeiWalk babaeiWalk;

	public virtual void Update()
	{
		if (this.babaeiWalk.enabled == false)
			df.SetActive(false);
	}
}
