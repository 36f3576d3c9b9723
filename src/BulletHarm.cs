/*
 * Bullet effect kinds, with NONE as value 0 and so the default.
 */
using UnityEngine;

public enum BulletHarm
{
    NONE, ICE, STOP, CONFUSE, FIRE
}
