using UnityEngine;

//TOWER-SPECIFIC PROPERTIES
//AFFECT ON ALL LEVELS OF WEAPONS

public class TowerSpecs : WeaponSpecs
{
	/// <summary>
	/// Marks the prefab as a tower for placement and restore.
	/// </summary>
	public override WeaponType WeaponType() {
		return global::WeaponType.TOWER;
	} 
}
