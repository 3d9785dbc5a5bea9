/*
 * While the player is inside the trigger, the camera's aim point moves to (posX, posY) and the
 * smoothing slows to 0.6. On exit, the aim goes back to its saved position and the smoothing
 * returns to 0.3.
 */
using UnityEngine;

[System.Serializable]
public class camChangePos : MonoBehaviour
{
    private Transform camAim;
    private Vector3 currentPos;
    public float posX;
    public float posY;
    private bool got;
    private SmoothFollow2D camSmooth;
    
    public virtual void Start()
    {
        camAim = GameObject.Find("camSmoothAim").transform;
        // The SmoothFollow2D on "GameObject 8" is used if that object exists. Otherwise the one on
        // the main camera is used.
        if (GameObject.Find("GameObject 8"))
            camSmooth = (SmoothFollow2D)GameObject.Find("GameObject 8").GetComponent("SmoothFollow2D");
        if (!GameObject.Find("GameObject 8"))
            camSmooth = (SmoothFollow2D)Camera.main.GetComponent("SmoothFollow2D");
    }
    
    public virtual void OnTriggerEnter(Collider player)
    {
        if (player.tag == "Player")
        {
            // The aim position is saved only on the first entry. Every later exit restores that
            // first value, not the aim as it was just before re-entry.
            if (!got)
            {
                currentPos = camAim.localPosition;
                got = true;
            }
            camSmooth.smoothTime = 0.6f;
            Vector3 aimPos = camAim.localPosition;
            // Only x and y are replaced, so the aim keeps its z.
            aimPos.x = posX;
            aimPos.y = posY;
            camAim.localPosition = aimPos;
        }
    }
    
    public virtual void OnTriggerExit(Collider player)
    {
        if (player.tag == "Player")
        {
            camAim.localPosition = currentPos;
            camSmooth.smoothTime = 0.3f;
        }
    }
}
