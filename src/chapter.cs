/*
 * Zooms a chapter card open or closed. openChapter and returnToStartPos set opposing flags and
 * switch the sibling and back buttons on or off. Each frame, Update then eases the chapters
 * strip's x toward centerPosX or startPosX and resizes this card between 500×250 and 1500×625.
 */
using UnityEngine;

public class chapter : MonoBehaviour 
{
	public GameObject thisChapter;
	public RectTransform rect;
	
	public GameObject otherButton1;
	public GameObject otherButton2;
	public GameObject otherButton3;
	public GameObject otherButton4;

	bool doZoom;
	bool doZoomOut;

	public GameObject back1button;
	public GameObject back2button;

	public float centerPosX;

	public float startPosX;

	public RectTransform chaptersRect;
	
    void Start () 
	{
		doZoom = false;
		doZoomOut = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(doZoom)
		{
			// Each frame moves a fraction of the remaining gap, deltaTime*120/20, so at 60 fps
			// about a tenth of the distance, easing out toward the target.
			chaptersRect.anchoredPosition = new Vector2(chaptersRect.anchoredPosition.x + (centerPosX - chaptersRect.anchoredPosition.x) / 20 * Time.deltaTime * 120, chaptersRect.anchoredPosition.y);
			if(rect.sizeDelta.x < 1500)
			{
				// Width changes by 16*120 = 1920 units per second and height by 960.
				rect.sizeDelta = new Vector2(rect.sizeDelta.x + 16 * Time.deltaTime * 120, rect.sizeDelta.y);
			}
			// Only the height check ends the zoom: once height reaches 625 the flag clears, which
			// also stops the width and position updates.
			if(rect.sizeDelta.y < 625)
			{
				rect.sizeDelta = new Vector2(rect.sizeDelta.x, rect.sizeDelta.y + 8 * Time.deltaTime * 120);
			}
			else doZoom = false;
		}
		if(doZoomOut)
		{
			chaptersRect.anchoredPosition = new Vector2(chaptersRect.anchoredPosition.x + (startPosX - chaptersRect.anchoredPosition.x) / 20 * Time.deltaTime * 120, chaptersRect.anchoredPosition.y);
			if(rect.sizeDelta.x > 500)
			{
				rect.sizeDelta = new Vector2(rect.sizeDelta.x - 16 * Time.deltaTime * 120, rect.sizeDelta.y);
			}
			if(rect.sizeDelta.y > 250)
			{
				rect.sizeDelta = new Vector2(rect.sizeDelta.x, rect.sizeDelta.y - 8 * Time.deltaTime * 120);
			}
			else doZoomOut = false;
		}
	}
	/// <summary>
	/// The chapter button's handler: zooms this chapter in, hides the other chapters and back1, and
	/// fades in this chapter's levels the way StartButton.c fades in the chapters.
	/// </summary>
	public void openChapter ()
	{
		doZoom = true;
		doZoomOut = false;

		otherButton1.SetActive(false);
		otherButton2.SetActive(false);
		otherButton3.SetActive(false);
		otherButton4.SetActive(false);
		back1button.SetActive(false);
		back2button.SetActive(true);
		thisChapter.SetActive(true);

		int count = thisChapter.transform.childCount;

	    for(int i = 0; i < count; i++)
	    {
	    		thisChapter.transform.GetChild(i).SendMessage("fadeIn", SendMessageOptions.DontRequireReceiver);
	    }
	}
	public void returnToStartPos ()
	{
		doZoomOut = true;
		doZoom = false;

		otherButton1.SetActive(true);
		otherButton2.SetActive(true);
		otherButton3.SetActive(true);
		otherButton4.SetActive(true);
		back1button.SetActive(true);
	}
}
