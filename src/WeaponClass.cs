/*
 * Weapon kinds, tower and barrier variants plus NOT_SET, with each member tagged by a
 * WeaponClassAttr that holds two strings.
 */
using UnityEngine;

public enum WeaponClass
{
	/// <summary>
	/// In each attribute, the two strings share one suffix, one after a weapon_name_ prefix and one
	/// after weapon_info_.
	/// </summary>
	[WeaponClassAttr("weapon_name_not_set", "weapon_info_not_set")]
	NOT_SET,

	[WeaponClassAttr("weapon_name_rifle", "weapon_info_rifle")]
	TOWER_RIFLE,

	[WeaponClassAttr("weapon_name_ice", "weapon_info_ice")]
	TOWER_ICE,

	[WeaponClassAttr("weapon_name_rail", "weapon_info_rail")]
	TOWER_RAIL,

	[WeaponClassAttr("weapon_name_mwave", "weapon_info_mwave")]
	TOWER_MWAVE,

	[WeaponClassAttr("weapon_name_laser", "weapon_info_laser")]
	TOWER_LASER,

	[WeaponClassAttr("weapon_name_rocket", "weapon_info_rocket")]
	TOWER_ROCKET,

	[WeaponClassAttr("weapon_name_mine", "weapon_info_mine")]
	BARRIER_MINE,

	[WeaponClassAttr("weapon_name_ditch", "weapon_info_ditch")]
	BARRIER_DITCH,

	[WeaponClassAttr("weapon_name_fire", "weapon_info_fire")]
	BARRIER_FIRE
}
