using System;

/// <summary>
/// Broad weapon group; NOT_SET comes last.
/// </summary>
[Serializable]
public enum WeaponType 
{
    TOWER, BARRIER, NOT_SET
}
