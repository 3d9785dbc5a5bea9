/*
 * On start, immediately loads the scene named "main".
 */
using UnityEngine;
[System.Serializable]
public class start : MonoBehaviour
{
	public virtual void Start()
	{
		Application.LoadLevel("main");
	}
	public virtual void Update()
	{
	}
}
