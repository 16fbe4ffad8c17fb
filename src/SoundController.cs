/*
 * Plays the star clip once on the shared audio source without stopping other sounds.
 */
using UnityEngine;

public class SoundController : Singleton<SoundController>
{
    public AudioSource audioSource;
    public AudioClip starClip;

    public void effStarPlay()
    {
        audioSource.PlayOneShot(starClip);
    }
}
