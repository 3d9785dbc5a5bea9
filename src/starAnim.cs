/*
 * Each time it is enabled, scale resets to 6 and alpha to 0; every frame the scale shrinks 0.1
 * toward 1, about 50 frames, while alpha gains 0.01.
 */
using UnityEngine;


using UnityEngine.UI;

public class starAnim : MonoBehaviour {
public RectTransform rect;
public Image image;


public void Start () {

}



public void Update () {
if(rect.localScale.x >1){ Vector3 scale = rect.localScale; scale.x -=0.1f; rect.localScale = scale; }
if(rect.localScale.y>1){ Vector3 scale = rect.localScale; scale.y -=0.1f; rect.localScale = scale; }
Color color = image.color;
color.a +=0.01f;
image.color = color;

}
public void OnEnable () {

Vector3 scale = rect.localScale;
scale.x = 6;
scale.y = 6;
rect.localScale = scale;
Color color = image.color;
color.a=0;
image.color = color;

}
}
