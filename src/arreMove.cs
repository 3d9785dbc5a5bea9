/*
 * Once the player enters the trigger, the first child slides back and forth on its local x and y
 * axes, covering dX and dY each leg. Update reverses the speeds only after both axes reach their
 * limits, and it then makes the current position the new start.
 */
using UnityEngine;

[System.Serializable]
public class arreMove : MonoBehaviour
{
    public float speedX;
    public float speedY;
    public float dX;
    public float dY;
    private float startX;
    private float startY;
    public bool move;
    private Transform arre;
    
    public virtual void Start()
    {
        move = false;
        // This assumes the object has at least one child. The start is read from that child's
        // local position, not from this object's.
        arre = transform.GetChild(0).gameObject.transform;
        startX = arre.localPosition.x;
        startY = arre.localPosition.y;
    }
    
    public virtual void OnTriggerEnter(Collider player)
    {
        if (player.tag == "Player")
        {
            move = true;
            if (arre.GetComponent(typeof(Animator)))
                ((Animator)arre.GetComponent(typeof(Animator))).enabled = true;
        }
    }
    
    public virtual void Update()
    {
        if (move)
        {
            // Each axis moves only while it is short of its limit. With dY = 0, the y test "< 0"
            // is never true, so y stays still and never holds up reversal.
            if (Mathf.Abs(arre.localPosition.x - startX) < dX)
                arre.Translate(Vector2.right * speedX * Time.deltaTime);
            if (Mathf.Abs(arre.localPosition.y - startY) < dY)
                arre.Translate(Vector2.up * speedY * Time.deltaTime);
            // While either axis is still short, the frame ends before any reversal.
            if (Mathf.Abs(arre.localPosition.y - startY) < dY)
                return;
            if (Mathf.Abs(arre.localPosition.x - startX) < dX)
                return;
            // Flipping the signs and re-basing the start sends the next leg back over the same
            // distance, measured from where this leg stopped.
            speedX *= -1;
            speedY *= -1;
            startX = arre.localPosition.x;
            startY = arre.localPosition.y;
        }
    }
}
