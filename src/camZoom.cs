/*
 * When the player enters, the main camera's field of view changes to zoom, either at once or
 * animated at speed units per second. When the player leaves, the script and its box collider are
 * disabled, so the trigger works once.
 */
using UnityEngine;

[System.Serializable]
public class camZoom : MonoBehaviour
{
    public int zoom;
    public bool animate;
    private bool doZoom;
    private int currentFov;
    public int speed;
    
    public virtual void Start()
    {
        currentFov = (int)Camera.main.fieldOfView;
    }
    
    public virtual void Update()
    {
        if (doZoom)
        {
            // It moves by speed per second toward zoom, and the last step stops on zoom.
            if (zoom > Camera.main.fieldOfView)
                Camera.main.fieldOfView = Mathf.Min(Camera.main.fieldOfView + speed * Time.deltaTime, zoom);
            if (zoom < Camera.main.fieldOfView)
                Camera.main.fieldOfView = Mathf.Max(Camera.main.fieldOfView - speed * Time.deltaTime, zoom);
            // The Min and Max clamps make the last step land exactly on zoom, so this equality
            // ends the animation. For example, fov 60, zoom 40, speed 20 and deltaTime 0.5 give 50
            // and then 40.
            if (zoom == Camera.main.fieldOfView)
                doZoom = false;
        }
    }
    
    public virtual void OnTriggerEnter(Collider player)
    {
        if (player.tag == "Player")
        {
            currentFov = (int)Camera.main.fieldOfView;
            // An animate setting with speed 0 never moves the view, so doZoom stays set.
            if (animate)
                doZoom = true;
            else
                Camera.main.fieldOfView = zoom;
        }
    }
    
    public virtual void OnTriggerExit(Collider player)
    {
        if (player.tag == "Player")
        {
            // Disabling the script also stops Update, so an animated zoom still running at exit
            // stops where it is.
            enabled = false;
            ((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = false;
        }
    }
}
