/*
 * Ice bullet whose hit handler just destroys the bullet object.
 */
using UnityEngine;

public class IceBulletBehavior : BaseBulletBehaviour
{
	public override void OnHitEnemy(){
		Destroy(gameObject);
	}
}
