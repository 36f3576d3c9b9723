/*
 * Rifle bullet whose hit handler destroys the bullet object.
 */
using UnityEngine;

public class RifleBulletBehavior : BaseBulletBehaviour
{
    public override void OnHitEnemy()
    {
        Destroy(gameObject);
    }
}
