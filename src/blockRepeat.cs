/*
 * When the object named "Player" leaves this trigger, shifts the linked next block 129 units
 * further along x so the track pieces keep repeating.
 */
using UnityEngine;

[System.Serializable]
public class blockRepeat : MonoBehaviour {
	
	public GameObject nextBlock;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnTriggerExit (Collider collider) {
		if(collider.name == "Player"){
			Vector3 blockPos = nextBlock.transform.position;
			blockPos.x = (nextBlock.transform.position.x + 129);
			nextBlock.transform.position = blockPos;
		}
	}
	
}
