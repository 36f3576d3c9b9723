/*
 * Serializable second enemy set, with NOT_SET as value 0 and the default.
 */
using System;

[Serializable]
public enum EnemyType2
{ 
    NOT_SET,
    TINY,
    TINY_2,
    NORMAL,
    NORMAL_2,
    NORMAL_FAST,
    FAT,
    FAT_FAST,
    BOSS,
    BOSS_2,
    TINY_FAST,
    FAT_2


}
