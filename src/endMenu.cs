/*
 * Fills in the end-of-level panel each time it is enabled. It moves the counters aside, shows the
 * two coin counts from hud and asks the timer object about the time star. It then shows star1 and
 * star2 one at a time for the counts that reach their targets. ifGotTimeStar shows star3.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class endMenu : MonoBehaviour
{
    public hudManager hud;
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public Text starText1;
    public Text starText2;
    public Text starText3;
    public GameObject timer;
    private bool gotTimeStar;
    public int targetCoin1 = 100;
    public int targetCoin2 = 3;
    public RectTransform counters;

    public virtual void Start()
    {
        gotTimeStar = false;
    }

    public virtual void ifGotTimeStar()
    {
        gotTimeStar = true;
        star3.SetActive(true);
    }

    public virtual void OnEnable()
    {
        // RectTransform.position is in world space, so x = -200 is a world-space x value.
        Vector3 position = counters.position;
        position.x = -200;
        counters.position = position;
        starText1.text = string.Empty + hud.coin1;
        starText2.text = string.Empty + hud.coin2;
        timer.SendMessage("getTimeStar");
        StartCoroutine_Auto(giveStars());
    }

    /// <summary>
    /// Waits run one after another: if both targets are met, star1 appears after 1 s and star2
    /// after 2 s. With coin1 = 120 and coin2 = 2, only star1 appears.
    /// </summary>
    public virtual IEnumerator giveStars()
    {
        if (hud.coin1 >= targetCoin1)
        {
            yield return new WaitForSeconds(1);
            star1.SetActive(true);
        }

        if (hud.coin2 >= targetCoin2)
        {
            yield return new WaitForSeconds(1);
            star2.SetActive(true);
        }
    }
}
