/*
 * When Escape is pressed, the family animation stops, the family sounds are silenced, one of three
 * exit sounds plays at random, and the application quits three seconds later.
 */
using UnityEngine;

[System.Serializable]
public class exit : MonoBehaviour
{
    public Animator familAnimator;
    public AudioSource exitAudio1;
    public AudioSource exitAudio2;
    public AudioSource exitAudio3;
    public AudioSource familAudio1;
    public AudioSource familAudio2;
    public AudioSource familAudio3;
    private float random;
    
    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            StartCoroutine(this.quit());
    }
    
    public virtual System.Collections.IEnumerator quit()
    {
        familAnimator.CrossFade("stop", 0);
        familAudio1.Stop();
        familAudio2.Stop();
        familAudio3.Stop();
        // Random.value lies in [0, 1], so random lies in [0, 100]. A value of 50, for example,
        // plays the second sound.
        random = Random.value * 100;
        if (random <= 33)
            exitAudio1.Play();
        if (random <= 66 && random > 33)
            exitAudio2.Play();
        if (random <= 100 && random > 66)
            exitAudio3.Play();
        // The wait gives the exit sound time to play before the application quits.
        yield return new WaitForSeconds(3);
        Application.Quit();
    }
}
