using UnityEngine;

[System.Serializable]
public class door : MonoBehaviour
{
    public GameObject dar;
    public GameObject darL;
    public GameObject darR;
    public GameObject flowers;
    public Animator familAnimator;
    public score score;
    public SidescrollControl sideScroll;
    public GameObject player;
    public AudioSource doorAudio1;
    public AudioSource doorAudio2;
    public AudioSource doorAudio3;
    public AudioSource doorAudio;
    private float random;
    
    /// <summary>
    /// Runs as a coroutine, so a second entry during the two-second sequence starts another copy
    /// only if another key is left.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider collider)
    {
        if (collider.name == "Player" && this.score.bigKey > 0)
        {
            // The key is spent on entry, not after the half-second delay, so a second entry
            // during the sequence can't spend the same key again.
            this.score.bigKey = this.score.bigKey - 1;
            this.score.door = this.score.door + 1;
            doorAudio.Play();
            dar.SetActive(false);
            darL.SetActive(true);
            darR.SetActive(true);
            flowers.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            random = Random.value * 100;
            // The value is in [0,100], split in thirds: up to 33 plays sound 1, above 33 up to 66
            // plays sound 2, above 66 plays sound 3. Exactly one plays.
            if (random <= 33)
                doorAudio1.Play();
            if (random <= 66 && random > 33)
                doorAudio2.Play();
            if (random <= 100 && random > 66)
                doorAudio3.Play();
            yield return new WaitForSeconds(1.5f);
            dar.SetActive(true);
            darL.SetActive(false);
            darR.SetActive(false);
        }
    }
}
