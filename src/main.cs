/*
 * Title-screen handler: StartButton plays the button sound found by name in Start and loads the
 * map scene.
 */
using System;

[Serializable]
public class main : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioSource sfx;
    public virtual void Start()
    {
        this.sfx = (UnityEngine.AudioSource)UnityEngine.GameObject.Find("buttonSfx1").GetComponent(typeof(UnityEngine.AudioSource));
    }
    public virtual void StartButton()
    {
        this.sfx.Play();
        UnityEngine.Application.LoadLevel("map");
    }
}
