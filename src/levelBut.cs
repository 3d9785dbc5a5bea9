/*
 * A level-select button that shows its saved medals, unlocks once the saved nextlevel reaches its
 * number and highlights itself when it is the next level. Its box collider, which takes the click,
 * is disabled when the level is locked or when the total medals fall short of targetMedal.
 * OnMouseUp moves the map view and shows the loading panel with the level name. It then waits a
 * second, saves the number as currentLevel and loads the scene.
 */
using System;
using System.Collections;

[Serializable]
public class levelBut : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject medal1;
    public UnityEngine.GameObject medal2;
    public UnityEngine.GameObject medal3;
    public UnityEngine.GameObject @lock;
    public UnityEngine.GameObject effect;
    public int num;
    public string level;
    public UnityEngine.GameObject loading;
    public UnityEngine.AudioSource sfx;
    public int targetMedal;
    public virtual void Start()
    {
        this.sfx = (UnityEngine.AudioSource)UnityEngine.GameObject.Find("buttonSfx1").GetComponent(typeof(UnityEngine.AudioSource));
        if (UnityEngine.PlayerPrefs.GetInt("m1" + this.num) == 1) this.medal1.SetActive(true);
        if (UnityEngine.PlayerPrefs.GetInt("m2" + this.num) == 1) this.medal2.SetActive(true);
        if (UnityEngine.PlayerPrefs.GetInt("m3" + this.num) == 1) this.medal3.SetActive(true);
        if (UnityEngine.PlayerPrefs.GetInt("nextlevel") >= this.num) this.@lock.SetActive(false);
        else ((UnityEngine.BoxCollider)this.gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
        if (UnityEngine.PlayerPrefs.GetInt("nextlevel") == this.num) this.effect.SetActive(true);
        int medals = 0;
        // Sums the m1, m2 and m3 values for levels 0 to 11 as stored, so a level with all three
        // set to 1 adds 3.
        for (int level = 0; level < 12; level++)
        {
            medals += UnityEngine.PlayerPrefs.GetInt("m1" + level);
            medals += UnityEngine.PlayerPrefs.GetInt("m2" + level);
            medals += UnityEngine.PlayerPrefs.GetInt("m3" + level);
        }
        if (medals < this.targetMedal) ((UnityEngine.BoxCollider)this.gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
    }
    public virtual IEnumerator OnMouseUp()
    {
        UnityEngine.GameObject.Find("followPoint").SendMessage("load");
        this.sfx.Play();
        this.loading.SetActive(true);
        this.loading.SendMessage("getNameText", this.level);
        yield return new UnityEngine.WaitForSeconds(1);
        // manager, SidescrollControl and the end menu read the chosen level from "currentLevel".
        UnityEngine.PlayerPrefs.SetInt("currentLevel", this.num);
        UnityEngine.Application.LoadLevel(this.level);
    }
}
