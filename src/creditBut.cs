/*
 * When the mouse button is released over this object's collider, the camera starts its credit
 * animation. Half a second later the family animation starts and the return button and credit text
 * appear.
 */
using UnityEngine;

[System.Serializable]
public class creditBut : MonoBehaviour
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
                camAnim.CrossFade("camCredit", 0);
                // The delay lets the camera animation begin before the credits appear.
                StartCoroutine(this.creditStart());
            }
        }
    }
    
    public virtual System.Collections.IEnumerator creditStart()
    {
        yield return new WaitForSeconds(0.5f);
        familAnim.CrossFade("familCredit", 0);
        returnBut.SetActive(true);
        creditTxt.SetActive(true);
    }
}
