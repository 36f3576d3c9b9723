/*
 * Rail bullet with an empty hit handler, so hitting an enemy does not remove it.
 */
using UnityEngine;

public class RailBulletBehavior : BaseBulletBehaviour
{
	public override void OnHitEnemy(){  }
}
