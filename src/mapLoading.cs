/*
 * Shows a level name passed to getNameText in its text mesh.
 */
using System;

[Serializable]
public class mapLoading : UnityEngine.MonoBehaviour
{
    public UnityEngine.TextMesh textName;
    public virtual void Start()
    {
    }
    public virtual void getNameText(string name)
    {
        this.textName.text = name;
    }
}
