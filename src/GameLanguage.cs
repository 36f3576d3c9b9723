/*
 * Three game languages, with ENGLISH as value 0 and so the default.
 */
using UnityEngine;

public enum GameLanguage
{
    ENGLISH, RUSSIAN, GERMAN
}
