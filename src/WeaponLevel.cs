using UnityEngine;

/// <summary>
/// Per-level stats; CurrentLevel supplies fireRate, bullet and skin to the shooting classes.
/// </summary>
[System.Serializable]
public class WeaponLevel
{
    public int cost;

    //DEFINES SKIN FOR WEAPON ON CURRENT LEVEL
    public GameObject skin;

    //DEFINES WHICH PREFAB OF BULLET USING ON THIS LEVEL
    public GameObject bullet;

    //DEFINES FIRE RATE OF THIS WEAPON ON THIS LEVEL
    public float fireRate;
    public float viewRange;
    //bool 0-1 for some weapons AI
    public bool isSmart;
}
