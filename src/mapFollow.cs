/*
 * Places the map view at a preset point indexed 0 to 11, starting at the saved nextlevel. goNext
 * and goPrev step within that range, load moves the view to a fixed spot, and gotoMain opens the
 * main scene.
 */
using System;

[Serializable]
public class mapFollow : UnityEngine.MonoBehaviour
{
    public UnityEngine.Vector3[] poses;
    public int current;
    public virtual void Start()
    {
        this.current = UnityEngine.PlayerPrefs.GetInt("nextlevel");
        this.transform.position = this.poses[UnityEngine.PlayerPrefs.GetInt("nextlevel")];
    }
    public virtual void goNext()
    {
        if (this.current < 11)
        {
            this.current++;
            this.transform.position = this.poses[this.current];
        }
    }
    public virtual void goPrev()
    {
        if (this.current > 0)
        {
            this.current--;
            this.transform.position = this.poses[this.current];
        }
    }
    public virtual void gotoMain()
    {
        UnityEngine.Application.LoadLevel("main");
    }
    public virtual void load()
    {
        this.transform.position = new UnityEngine.Vector3(-52, 60, -28.4f);
    }
}
