/*
 * Reloads the scene "se3_l01" when this object comes within half a unit of the target on both x
 * and y, which is checked every frame.
 */
using UnityEngine;

[System.Serializable]
public class ajan : MonoBehaviour
{
    public Transform gheysarTransform;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        // The bounds are strict, so a gap of exactly 0.5 on either axis does not count, and z is
        // ignored.
        if (transform.position.x > gheysarTransform.position.x - 0.5f)
            if (transform.position.x < gheysarTransform.position.x + 0.5f)
                if (transform.position.y > gheysarTransform.position.y - 0.5f)
                    if (transform.position.y < gheysarTransform.position.y + 0.5f)
                        Application.LoadLevel("se3_l01");
    }
}
