/*
 * Continuous laser tower: instead of firing bullets, Shoot keeps one blaze object at the target
 * with a two-point line drawn from the tower to it. The first Shoot after idle spawns the blaze
 * from the current level's bullet, fades the sound in and activates LaserHat. StopShooting undoes
 * all of that, and isShooting records which state holds.
 */
using UnityEngine;

public class LaserShooting : BaseShooting {

	public float laserWidth;
	private Ray shootRay;
	
	private LineRenderer laserLine;
	private GameObject laserBlaze;
	private GameObject laserHat;

	private bool isShooting = false;

	public float volume = 0.3f;

	private void Awake(){
		laserLine = gameObject.GetComponent<LineRenderer>();
		laserHat = transform.parent.transform.Find("LaserHat").gameObject;
	}

	
    protected override void Shoot(GameObject target)
    {
    	if (!isShooting) {
    		initBlazeInstance (target);
			SwitchShootingSound(true);
			laserHat.SetActive (true);
		}
		// Runs every frame while a target holds, so the blaze follows the enemy as it moves.
		UpdateBlazePosition(target);
		DrawLaserRay(target);
    }

    private void initBlazeInstance(GameObject target){
    	GameObject currentBullet = this.WeaponData.CurrentLevel.bullet;

		Vector3 laserBlazePosition = target.transform.position;
		laserBlaze = (GameObject) Instantiate(currentBullet, 
			laserBlazePosition, Commons.RandomRotation2D() );
    }

    public override void StopShooting(){
    	if (isShooting) {
	    	SwitchShootingSound(false);    
			laserLine.enabled = false;
			Destroy(laserBlaze);
			laserBlaze = null;
			laserHat.SetActive(false);
		}
    }


    protected override void PlayShotSound(){
    	if(audioSource != null){
			CommonAudioController.FadeIn(this,audioSource, 0.25f, volume*Constants.SOUND_VOLUME_COEFFICIENT, true);
		}
    }
    protected override void StopPlayShotSound(){
    	if(audioSource != null){
    		CommonAudioController.FadeOut(this, audioSource, 0.2f);
    	}
    }

    private void SwitchShootingSound(bool shoot){
		isShooting = shoot;
        if (isShooting){
			PlayShotSound();
        } else {
        	StopPlayShotSound();
        }
    }

	
	/// <summary>
	/// Tears a running beam down and drops the blaze so the next Shoot builds it from the new
	/// level's bullet.
	/// </summary>
	public override void UpdateShooting(){
		StopShooting();
		SwitchShootingSound(false);
		Destroy(laserBlaze);
		laserBlaze = null;
	}

	private void UpdateBlazePosition(GameObject target){
		Vector3 currentPosition = target.transform.position;
		Vector3 targetPosition = this.gameObject.transform.position;
		float speed = 0.2f;
		// Places the blaze 0.2 units from the target toward the tower; when the two are closer
		// than 0.2 it lands on the tower's position.
		laserBlaze.transform.position = Vector3.MoveTowards(currentPosition,targetPosition,speed);
	}

	private void DrawLaserRay(GameObject target){		
		laserLine.enabled = true;
		Vector3 startPosition = transform.position;
		// The ray's ends take fixed heights, so the line draws at set depths whatever the z of the
		// tower and the blaze.
		startPosition.z = Heights.LASER_RAY_START;
		laserLine.SetPosition(0, startPosition);
		shootRay.origin = transform.position;
		shootRay.direction = transform.forward;

		Vector3 endPosition = laserBlaze.transform.position;
		endPosition.z = Heights.LASER_RAY_END;
		laserLine.SetPosition(1, endPosition);
		laserLine.SetWidth(laserWidth,laserWidth);
	}

	/// <summary>
	/// The blaze is a separate object, so destroying the tower must remove it too.
	/// </summary>
	private void OnDestroy(){
		StopShooting();
		Destroy(laserBlaze);
	}
}
