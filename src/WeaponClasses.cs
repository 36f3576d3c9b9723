/*
 * Looks up display text for weapon class enum values. Each value's field carries a WeaponClassAttr
 * with a name key and an info key; these are read through reflection and resolved by the general
 * game manager's String method.
 */
using System;
using System.Reflection;
using UnityEngine;

class WeaponClassAttr : Attribute {
	public string Name { get; private set; }
    public string InfoKey { get; private set; }
 
    internal WeaponClassAttr(string name, string infoKey) {
  		Name = name;
        InfoKey = infoKey;
    }
}


public static class WeaponClasses{

	/// <summary>
	/// Extension methods, called as weaponClass.GetWeaponName().
	/// </summary>
	public static string GetWeaponName(this WeaponClass wc){
		WeaponClassAttr attribute = GetAttr(wc);
		return GeneralGameManager.GetInstance().String(attribute.Name);
	}

	public static string GetWeaponInfo(this WeaponClass wc){
		WeaponClassAttr attribute = GetAttr(wc);
		return GeneralGameManager.GetInstance().String(attribute.InfoKey);
	}

	private static WeaponClassAttr GetAttr(WeaponClass p) {
    	return (WeaponClassAttr)Attribute.GetCustomAttribute(ForValue(p), typeof(WeaponClassAttr));
	}

	private static MemberInfo ForValue(WeaponClass p)
    {
        return typeof(WeaponClass).GetField(Enum.GetName(typeof(WeaponClass), p));
    }

}
