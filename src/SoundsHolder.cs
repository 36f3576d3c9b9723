/*
 * Plays short UI sounds through an AudioSource it adds to itself, skipping them when the
 * MusicSingleton on the AudioManager-tagged object reports sound off.
 */
using UnityEngine;

public class SoundsHolder : MonoBehaviour
{
    public AudioClip menuButtonClick;
    public AudioClip toggleClick;

    MusicSingleton soundsController;

    AudioSource source;

    void Awake()
    {
        soundsController = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<MusicSingleton>();
        source = gameObject.AddComponent<AudioSource>();
        source.playOnAwake = false;
    }

    public void PlaySingleTime(AudioClip clip, float volume)
    {
        if (clip != null && soundsController.HasSound)
        {
            source.clip = clip;
            // PlayOneShot plays at the source volume, so a volume of 0.05 is scaled by the sound
            // coefficient.
            source.volume = volume * Constants.SOUND_VOLUME_COEFFICIENT;
            source.PlayOneShot(clip);
        }
    }
}
