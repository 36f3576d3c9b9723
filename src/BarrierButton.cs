/*
 * Barrier weapon button: it places a barrier on the selected spot and takes its price from the
 * prefab's BarrierSpecs cost.
 */
using UnityEngine;

public class BarrierButton : WeaponButton {
	protected override GameObject InstantiateWeapon() {
		return weaponSpawner.InstantiateBarrierOnSelectedSpot(weaponClass);
	}
	protected override int GetWeaponCost() {
		return weaponSpawner.GetWeaponPrefabByClass(weaponClass).GetComponent<BarrierSpecs> ().cost;
	}
}
