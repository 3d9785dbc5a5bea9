/*
 * Turns its object about its own up axis at one degree per second.
 */
using System;

[Serializable]
public class mCamRot : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        this.transform.Rotate(UnityEngine.Vector3.up * UnityEngine.Time.deltaTime * 1);
    }
}
