/*
 * Rocket tower whose shot sound plays at normal volume when sound is on.
 */
using UnityEngine;

public class RocketShooting : BaseShooting {

	protected override void PlayShotSound(){
		if(audioSource != null){
			if(MusicSingleton.GetInstance().HasSound){
				audioSource.PlayOneShot(audioSource.clip);
			}
		}
    }
}
