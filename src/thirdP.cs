/*
 * Lane switching with the arrow keys across three positions (-1, 0, 1). A key press updates pos
 * and arms a 13-frame slide, and Update moves the object dist along local z each frame. With the
 * default 0.15, one lane change covers 1.95 units. After a slide ends in the middle lane, z is
 * snapped to -0.769.
 */
using UnityEngine;
[System.Serializable]
public class thirdP : MonoBehaviour
{
	private int stepsLeft;
	private int dir;
	public float dist;
	public int pos;
	public thirdP()
	{
		this.dist = 0.15f;
	}
	/// <summary>
	/// Does nothing at the leftmost lane. A press mid-slide restarts the count at 13 and can
	/// reverse the direction.
	/// </summary>
	public virtual void left()
	{
		if (this.pos != -1)
		{
			this.dir = 1;
			this.stepsLeft = 13;
			this.pos--;
		}
	}
	public virtual void right()
	{
		if (this.pos != 1)
		{
			this.dir = 2;
			this.stepsLeft = 13;
			this.pos++;
		}
	}
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.LeftArrow))
		{
			this.left();
		}
		if (Input.GetKeyDown(KeyCode.RightArrow))
		{
			this.right();
		}
		// Steps are per frame, not scaled by Time.deltaTime, so a slide takes 13 frames regardless
		// of frame rate.
		if (this.dir == 1 && this.stepsLeft > 0)
		{
			Vector3 leftPosition = this.transform.localPosition;
			leftPosition.z += this.dist;
			this.transform.localPosition = leftPosition;
			this.stepsLeft--;
		}
		if (this.dir == 2 && this.stepsLeft > 0)
		{
			Vector3 rightPosition = this.transform.localPosition;
			rightPosition.z -= this.dist;
			this.transform.localPosition = rightPosition;
			this.stepsLeft--;
		}
		// Snaps z to a fixed value so the middle lane stays exact even if steps have added up
		// unevenly.
		if (this.pos == 0 && this.stepsLeft == 0)
		{
			Vector3 centerPosition = this.transform.localPosition;
			centerPosition.z = -0.769f;
			this.transform.localPosition = centerPosition;
		}
	}
}
