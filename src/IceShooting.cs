/*
 * Ice tower that filters targets by freeze level on smart levels and plays its shot sound when
 * sound is on.
 */
using UnityEngine;

public class IceShooting : BaseShooting {

	override protected bool canTakeThisTarget(GameObject targetEnemy){
		bool onlyNotFreezed = transform.GetComponentInParent<WeaponData>().CurrentLevel.isSmart;
		if (!onlyNotFreezed){
			return true;
		}
		float freezeValue = targetEnemy.transform.GetComponentInParent<MoveEnemy>().getFreezeLevel();
		// Compares against the current bullet's harm coefficient: a level of 0.8 against 0.5
		// passes, and 0.5 against 0.5 fails.
		return freezeValue > getCurrentBullet().getBullet().harmActionCoefficient;
	}

	protected override void PlayShotSound(){
		if(audioSource != null){
			if(MusicSingleton.GetInstance().HasSound){
				// Each shot plays at three times the source's volume, which stays as set.
				audioSource.PlayOneShot(audioSource.clip, Constants.SOUND_VOLUME_COEFFICIENT);
			}
		}
	}

}
