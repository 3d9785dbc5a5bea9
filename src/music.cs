/*
 * Keeps its object alive across scene loads, caps the frame rate at 60 and plays a random track
 * from musics. The static isPlaying flag is shared by every instance, so a later instance's Start
 * skips playMusic while the flag is set. playNewMusic ignores the flag, and stopMusic clears it.
 */
using System;

[Serializable]
public class music : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioSource[] musics;
    [NonSerialized]
    public static bool isPlaying;
    public virtual void Start()
    {
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject.transform);
        UnityEngine.Application.targetFrameRate = 60;
        if (!music.isPlaying) this.playMusic();
    }
    public virtual void playMusic()
    {
        if (!music.isPlaying)
        {
            for (int i = 0; i < this.musics.Length; i++) this.musics[i].Stop();
            // Picks a random index from 0 to Length − 1. An empty array goes out of range.
            this.musics[UnityEngine.Random.Range(0, this.musics.Length)].Play();
            music.isPlaying = true;
        }
    }
    public virtual void playNewMusic()
    {
        for (int i = 0; i < this.musics.Length; i++) this.musics[i].Stop();
        this.musics[UnityEngine.Random.Range(0, this.musics.Length)].Play();
        music.isPlaying = true;
    }
    public virtual void stopMusic()
    {
        for (int i = 0; i < this.musics.Length; i++) this.musics[i].Stop();
        music.isPlaying = false;
    }
}
