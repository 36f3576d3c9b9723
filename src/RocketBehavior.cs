/*
 * Rocket that, on a hit or on reaching its target point, spawns an explosion carrying its damage
 * and destroys itself.
 */
using UnityEngine;

public class RocketBehavior : BaseBulletBehaviour
{
	public GameObject explosionPrefab;


	protected override Vector3 GetPathInterpolation( Vector3 start, Vector3 end, float interpolator){
		// Clamping stops the rocket exactly on the target, which lets FlyBullet's equality check
		// detect arrival.
		return Vector3.Lerp(start, end, interpolator);
	}

	public override void OnHitEnemy(){
		ExplodeRocket(this.transform.position);
	}

    protected override void FlyBullet()
    {
        base.FlyBullet();
		if (this.gameObject.transform.position == targetPosition) {
			ExplodeRocket(targetPosition);
		}
    }

	private void ExplodeRocket(Vector3 explosionPosition){
		explosionPosition.z = Heights.EXPLOSION_HEIGHT;
		GameObject explosion = (GameObject)Instantiate(explosionPrefab, explosionPosition, Quaternion.identity);
		explosion.GetComponent<ExplosionBehavior>().damage = getBullet().damage;
		Destroy(gameObject);
	}
}
