/*
 * Static calls reach the manager that woke last, through a shared static field. Game-play music
 * goes to musicSource and loops, while each effect is played once on effectSource, so effects
 * don't replace the music clip.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds through the instance in the loaded scene; its clips and sources are set
/// in the scene.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public AudioSource musicSource;
    public AudioSource effectSource;
    public AudioClip buttonSound;
    public AudioClip checkPointSound;
    public AudioClip gamePlayMusic;
    public AudioClip levelCompleteSound;
    public AudioClip levelFailSound;
    public AudioClip humenHitSound;
    private static SoundManager instance;

    private void Awake()
    {
        // Each Awake replaces the shared instance, so after a scene load the calls reach that
        // scene's manager; any call before an Awake finds it null.
        instance = this;
    }

    public static void PlayGP()
    {
        instance.musicSource.clip = instance.gamePlayMusic;
        instance.musicSource.loop = true;
        instance.musicSource.Play();
    }

    public static void PlayButtonSound()
    {
        PlayOnce(instance.buttonSound);
    }

    public static void PlayCheckPoint()
    {
        PlayOnce(instance.checkPointSound);
    }

    public static void PlayLevelComplete()
    {
        PlayOnce(instance.levelCompleteSound);
    }

    public static void PlayLevelFail()
    {
        PlayOnce(instance.levelFailSound);
    }

    public static void PlayHumenHit()
    {
        PlayOnce(instance.humenHitSound);
    }

    private static void PlayOnce(AudioClip clip)
    {
        instance.effectSource.PlayOneShot(clip);
    }
}
