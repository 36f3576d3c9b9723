/*
 * Rifle tower that caps shot sounds and shows a brief muzzle flash. A shot sound plays only after
 * shotSoundDelay seconds have passed and once this tower holds one of the audio manager's limited
 * rifle slots.
 */
using UnityEngine;

public class RifleShooting : BaseShooting 
{
	private float lastShotSoundTime = 0;
	private bool isAddedToAudioManager = false;

	protected override void PlayShotSound(){
		if(audioSource != null && Time.realtimeSinceStartup - lastShotSoundTime >= shotSoundDelay) {
				if (!audioManager.IsMaxRifles() && !isAddedToAudioManager) {
					audioManager.addRifle();
					isAddedToAudioManager = true;
				}
				if (isAddedToAudioManager && MusicSingleton.GetInstance().HasSound) {
					audioSource.PlayOneShot(audioSource.clip, Constants.SOUND_VOLUME_COEFFICIENT);
					lastShotSoundTime = Time.realtimeSinceStartup;
				}
		}
    }
    protected override void StopPlayShotSound(){
    	// Releasing the rifle slot when firing stops lets another rifle tower take it.
    	if (isAddedToAudioManager && MusicSingleton.GetInstance().HasSound) {
			audioManager.removeRifle();
			isAddedToAudioManager = false;
    	}
    }
    protected override void ShowSparks(){
		transform.GetChild(0).gameObject.SetActive(true);
		Commons.DisableInSeconds(this, transform.GetChild(0).gameObject, 0.05f);
    }
}
