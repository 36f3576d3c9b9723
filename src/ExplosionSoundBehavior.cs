/*
 * Plays the object's AudioSource at scaled volume and adds one explosion to the GameAudioManager
 * count; once playback stops, it removes that explosion and destroys the object, so the count
 * stays matched.
 */
using UnityEngine;


public class ExplosionSoundBehavior : MonoBehaviour
{
  
    GameAudioManager audioManager;

	void Start () 
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<GameAudioManager>();
        AudioSource sfx = GetComponent<AudioSource>();
        sfx.volume *= Constants.SOUND_VOLUME_COEFFICIENT;
        sfx.Play();
        audioManager.addExplosion();
	}

	void Update () 
    {
	    if(!(gameObject.GetComponent<AudioSource>().isPlaying))
	    {
	        audioManager.removeExplosion();
	        Destroy(gameObject);
	    }
	}
}
