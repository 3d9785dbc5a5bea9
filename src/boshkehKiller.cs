/*
 * When the player enters, this object moves once by dX and dY. During the move its first child
 * animates and is tagged "killer". When both limits are reached, the child's Animator is switched
 * off and destroyed, the tag is cleared and this script disables itself, so the move never
 * repeats.
 */
using UnityEngine;

[System.Serializable]
public class boshkehKiller : MonoBehaviour
{
    public float speedX;
    public float speedY;
    public float dX;
    public float dY;
    private float startX;
    private float startY;
    private GameObject boshkeh;
    private bool move;
    
    public virtual void Start()
    {
        move = false;
        boshkeh = transform.GetChild(0).gameObject;
        startX = transform.localPosition.x;
        startY = transform.localPosition.y;
    }
    
    public virtual void OnTriggerEnter(Collider player)
    {
        if (player.tag == "Player")
        {
            move = true;
            ((Animator)boshkeh.GetComponent(typeof(Animator))).enabled = true;
            boshkeh.tag = "killer";
        }
    }
    
    public virtual void Update()
    {
        if (move)
        {
            if (Mathf.Abs(transform.localPosition.x - startX) < dX)
                transform.Translate(Vector2.right * speedX * Time.deltaTime);
            if (Mathf.Abs(transform.localPosition.y - startY) < dY)
                transform.Translate(Vector2.up * speedY * Time.deltaTime);
            // An axis with a limit of 0 counts as done at once, because any distance is >= 0.
            if (Mathf.Abs(transform.localPosition.y - startY) >= dY)
                if (Mathf.Abs(transform.localPosition.x - startX) >= dX)
                {
                    ((Animator)boshkeh.GetComponent(typeof(Animator))).enabled = false;
                    boshkeh.tag = "Untagged";
                    Destroy(boshkeh.GetComponent(typeof(Animator)));
                    // With the script disabled, Update stops running, and a later player entry
                    // only sets move again without any motion.
                    enabled = false;
                }
        }
    }
}
