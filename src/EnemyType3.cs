/*
 * Serializable third enemy set; NOT_SET is value 0, so any field left unassigned holds it.
 */
using System;

[Serializable]
public enum EnemyType3
{
    NOT_SET,
    MED_5,
    MED_9,
    MED_7,
    MED_3,
    MED_10,
    MED_2,
    MED_5_2,
    MED_6,
    MED_5_3,
    MED_4,
    FAST_7,
    FAST_5,
    FAST_2,
    FAST_3,
    RAPID_3,
    RAPID_6,
    BOSS_BRAIN,
    BOSS_Z,
    SLOW_6,
    SLOW_8

}
