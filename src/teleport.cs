/*
 * Carries the player from this trigger to exitPos over count frames. OnTriggerEnter splits the
 * distance into per-frame steps, stops the controller and hides gheysarMesh. Update moves one step
 * per frame, then restores gravity, the mesh and depth and resets count for reuse.
 */
using UnityEngine;

public class teleport : MonoBehaviour
{
	public Transform exitPos; 

	Transform playerTransform;

	SidescrollControl controller;

	float dx;
	float dy;

	bool doTeleport;
	
	public int count;
	int startCount;

	public MeshRenderer gheysarMesh;

	void Start ()
	{
		doTeleport = false; 

		playerTransform = GameObject.Find("Player").GetComponent(typeof(Transform)) as Transform;
		controller = GameObject.Find("Player").GetComponent("SidescrollControl") as SidescrollControl;
		gheysarMesh = GameObject.Find("gheysar2").GetComponent(typeof(MeshRenderer)) as MeshRenderer;

		startCount = count;
	}

	void OnTriggerEnter (Collider player)
	{
		// controller.isTeleport blocks a second entry while a move runs, including through any
		// other teleport that shares the player's controller.
		if(player.tag == "Player" && !controller.isTeleport)
		{
			// Example: an exit 10 units right and 5 up with count 20 gives steps of 0.5 and 0.25
			// per frame.
			dx = (exitPos.position.x - playerTransform.position.x) / count;
			dy = (exitPos.position.y - playerTransform.position.y) / count;

			controller.isTeleport = true;
			controller.speed = 0;
			controller.velocity.y = 9.8f;
			controller.velocity.x = 0;

			doTeleport = true;

			gheysarMesh.enabled = false;

			// The player's local z goes to 40 during the move and back to 9.34 when it ends.
			playerTransform.localPosition = new Vector3(playerTransform.localPosition.x, playerTransform.localPosition.y, 40);
		}
	}

	void Update ()
	{
		if(doTeleport)
		{
			if(count > 0)
			{
				playerTransform.position = new Vector3(playerTransform.position.x + dx, playerTransform.position.y, playerTransform.position.z);
				playerTransform.position = new Vector3(playerTransform.position.x, playerTransform.position.y + dy, playerTransform.position.z);
				controller.velocity.y = 9.8f;
				count--;
			}
		}

		if(doTeleport && count == 0)
		{
			controller.isTeleport = false;
			Physics.gravity = new Vector3(Physics.gravity.x, -9.8f, Physics.gravity.z);

			doTeleport = false;
			gheysarMesh.enabled = true;
			playerTransform.localPosition = new Vector3(playerTransform.localPosition.x, playerTransform.localPosition.y, 9.34f);
			count = startCount;
		}
	}
}
