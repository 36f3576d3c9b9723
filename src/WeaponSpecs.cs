using UnityEngine;

// DEFINES GENERAL WEAPON PROPERTIES (COMMON FOR ALL LEVELS OF WEAPONS)
public abstract class WeaponSpecs : MonoBehaviour 
{
	public WeaponClass weaponClass;

	public WeaponClass WeaponClass() 
	{
		return weaponClass;	
	}
	/* THIS FUNCTION IS OVERRIDEN IN TOWER/BARRIER specs */
	/* OTHERWISE IT RETURNS NOT_SET WEAPON */
	public virtual WeaponType WeaponType() {
		return global::WeaponType.NOT_SET;
	}
}
