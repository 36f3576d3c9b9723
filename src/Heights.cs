/*
 * Holds fixed z positions for scene layers, so all objects of one kind share a depth; some kinds
 * share a value, such as all three spot kinds at 0.
 */
using UnityEngine;

public class Heights
{
    public const float EXPLOSION_HEIGHT = -3.1f;
    public const float ENEMY_HEIGHT = -1.0f;

    public const float SPOT_TOWER = 0f;
    public const float SPOT_BARRIER = 0f;
    public const float SPOT_COMMON = 0f;
    public const float TOWERS_HEIGHT = -2f;
    public const float LASER_RAY_START = -2.9f;   
    public const float LASER_RAY_END = -2.9f;
    public const float SPLASH_HEIGHT = -1;

    public const float SPARKS_HEIGHT = -2.1f;
    public const float WAVE_HEIGHT = -1.0f;

    public const float LASER_BLAZE = -1.3f;

    public const float WEAPON_SPAWN_RAY_ORIGIN = -5;
    public const float SELECTION_FRAME = -5;
};
