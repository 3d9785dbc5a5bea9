/*
 * When the mouse button is released over this object's collider, the camera plays its return
 * animation. After 0.1 seconds the family animation goes back to "start" and the credit text and
 * return button are hidden.
 */
using UnityEngine;

[System.Serializable]
public class creditReturnBut : MonoBehaviour
{
    public GameObject creditTxt;
    public Animator camAnim;
    public Animator familAnim;
    public GameObject returnBut;
    
    public virtual void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            RaycastHit hitInfo;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Only the first collider the ray hits counts, so anything in front of this object
            // stops the click.
            if (Physics.Raycast(ray, out hitInfo) && hitInfo.collider == gameObject.GetComponent<Collider>())
            {
                camAnim.CrossFade("camReturn", 0);
                StartCoroutine(this.creditReturn());
            }
        }
    }
    
    public virtual System.Collections.IEnumerator creditReturn()
    {
        yield return new WaitForSeconds(0.1f);
        familAnim.CrossFade("start", 0);
        // The return button can be this same object, and a coroutine stops if its object goes
        // inactive, so the hiding steps come last.
        returnBut.SetActive(false);
        creditTxt.SetActive(false);
    }
}
