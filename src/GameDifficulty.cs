/*
 * Three difficulty levels, with EASY as value 0 and so the default.
 */
using UnityEngine;

public enum GameDifficulty
{
    EASY, MEDIUM, HARD
}
