/*
 * Serializable set of enemy kinds, each named by a speed word and then a strength or boss tier.
 */
using System;

[Serializable]
public enum EnemyType
{ 
    /// <summary>
    /// NOT_SET is value 0, the default for an unassigned field.
    /// </summary>
    NOT_SET,
    SLOW_WEAK,
    MED_WEAK,
    FAST_WEAK,
    RAPID_WEAK,
    SLOW_NORM,
    MED_NORM,
    FAST_NORM,
    RAPID_NORM,
    SLOW_STRONG,
    MED_STRONG,
    FAST_STRONG,
    RAPID_STRONG,
    SLOW_HEAVY,
    MED_HEAVY,
    FAST_HEAVY,
    RAPID_HEAVY,
    SLOW_ELITE,
    MED_ELITE,
    FAST_ELITE,
    RAPID_ELITE,
    SLOW_BOSS,
    MED_BOSS,
    MED_BOSS_0,
    FAST_BOSS,
    RAPID_BOSS
}
