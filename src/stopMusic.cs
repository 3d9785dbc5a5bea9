/*
 * Tells the object named "+SFX" to run its stopMusic method.
 */
using UnityEngine;
[System.Serializable]
public class stopMusic : MonoBehaviour
{
	public virtual void Start()
	{
		GameObject.Find("+SFX").SendMessage("stopMusic");
	}
}
