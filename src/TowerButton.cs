/*
 * Tower weapon button: it places a tower on the selected spot and takes its price from the cost of
 * the prefab's first level.
 */
using UnityEngine;

public class TowerButton : WeaponButton {
	protected override GameObject InstantiateWeapon() {
		return weaponSpawner.InstantiateTowerOnSelectedSpot(weaponClass);
	}
	protected override int GetWeaponCost() {
		return weaponSpawner.GetWeaponPrefabByClass(weaponClass).GetComponent<WeaponData> ().levels[0].cost;
	}
}
