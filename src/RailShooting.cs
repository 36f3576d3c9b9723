using UnityEngine;

public class RailShooting : BaseShooting
{
	protected override void PlayShotSound(){
		if(audioSource != null){
			if(MusicSingleton.GetInstance().HasSound){
				// Each shot plays at three times the source's volume, which stays as set.
				audioSource.PlayOneShot(audioSource.clip, Constants.SOUND_VOLUME_COEFFICIENT);
			}
		}
    }
    /// <summary>
    /// Shows the first child as a flash for 0.1 s and fires the onShoot trigger on a child
    /// Animator.
    /// </summary>
    protected override void ShowSparks(){
		transform.GetChild(0).gameObject.SetActive(true);
		Commons.DisableInSeconds(this, transform.GetChild(0).gameObject, 0.1f);
    	Animator animator = GetComponentInChildren<Animator>();
		animator.SetTrigger("onShoot");
    }
}
