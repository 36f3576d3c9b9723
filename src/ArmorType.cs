/// <summary>
/// Armour an enemy carries against different shots.
/// </summary>
public enum ArmorType 
{
    NO_ARMOR, //No armor
    FLICKER_SHIELD, //Blinks from the bullet
    FRONT_SHIELD, //Protects against damage from a direct shot
    ANTI_ROCKET //Protection from homing missiles
}
