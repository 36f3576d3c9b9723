using UnityEngine;

public class LaserBlazeBehavior : BaseBulletBehaviour
{
	/* LASER-BLAZE DOES NOT FLY ANYWHERE */
	protected override void FlyBullet(){
    }
}
