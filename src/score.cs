using System;
using UnityEngine;

/// <summary>
/// Counts the keys and doors of a chapter level; babei, bigKey, boxD, door and door1 share it.
/// </summary>
[Serializable]
public class score : MonoBehaviour
{
	public int bigKey;
	public int door;
	public int key;
}
