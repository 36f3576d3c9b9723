/*
 * Continuous-beam tower with no bullets: the first Shoot switches on the Shine-tagged child of the
 * current level's skin and fades the sound in, and StopShooting reverses both. isShooting makes
 * each transition run once per start or stop.
 */
using UnityEngine;

public class MwaveShooting :BaseShooting {

	private bool isShooting = false;
	public float volume = 0.3f;

	override protected void Shoot(GameObject target){
		if (!isShooting) {
			Commons.FindChildWithTag(this.WeaponData.CurrentLevel.skin.gameObject, "Shine").gameObject.SetActive(true);
			SwitchShooting(true);
		}
	}

	protected override void PlayShotSound(){
    	if(audioSource != null) {
			CommonAudioController.FadeIn(this,audioSource, 0.25f, volume*Constants.SOUND_VOLUME_COEFFICIENT, true);
		}
    }
    protected override void StopPlayShotSound(){
    	if(audioSource != null){
    		CommonAudioController.FadeOut(this, audioSource, 0.2f);
    	}
    }

    public override void StopShooting(){
    	if (isShooting) {
    		SwitchShooting(false);
			Commons.FindChildWithTag(this.WeaponData.CurrentLevel.skin.gameObject, "Shine").gameObject.SetActive(false);
		}
    }

    private void SwitchShooting(bool shoot){
		isShooting = shoot;
		if (isShooting) {
			PlayShotSound();
		}
		else {
			StopPlayShotSound();
		}
    }

	
	public override void UpdateShooting(){
		// Turns the sound off and clears isShooting, but leaves the Shine child as it is.
		SwitchShooting(false);
	}
    
}
