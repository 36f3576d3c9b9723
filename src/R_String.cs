/*
 * Holds string constants for localization: resource paths of per-language string files, language
 * names, and keys for weapon names and descriptions. It has no logic or state.
 */
using UnityEngine;

public class R_String
{
    //main path
    public const string PATH_EN = "string/strings_en";
    public const string PATH_RU = "string/strings_ru";
    public const string PATH_DE = "string/strings_de";

    /// <summary>
    /// Nothing here ties a LANG_* name to its PATH_* file, so any pairing is made by the code that
    /// uses them.
    /// </summary>
    public const string LANG_EN = "english";
    public const string LANG_RU = "russian";
    public const string LANG_DE = "german";




    /// <summary>
    /// When one of these keys is passed to ResParser.getString and is missing from the loaded file,
    /// an error is logged and an empty string is returned.
    /// </summary>
    public const string WEAPON_NAME_NOT_SET = "weapon_name_not_set";
    public const string WEAPON_NAME_RIFLE = "weapon_name_rifle";
    public const string WEAPON_NAME_ICE = "weapon_name_ice";
    public const string WEAPON_NAME_RAIL = "weapon_name_rail";
    public const string WEAPON_NAME_MWAVE = "weapon_name_mwave";
    public const string WEAPON_NAME_LASER = "weapon_name_laser";
    public const string WEAPON_NAME_ROCKET = "weapon_name_rocket";
    public const string WEAPON_NAME_MINE = "weapon_name_mine";
    public const string WEAPON_NAME_DITCH = "weapon_name_ditch";
    public const string WEAPON_NAME_FIRE = "weapon_name_fire";



    /// <summary>
    /// Each info key pairs by suffix with the name key above it.
    /// </summary>
    public const string WEAPON_INFO_NOT_SET = "weapon_info_not_set";
    public const string WEAPON_INFO_RIFLE = "weapon_info_rifle";
    public const string WEAPON_INFO_ICE = "weapon_info_ice";
    public const string WEAPON_INFO_RAIL = "weapon_info_rail";
    public const string WEAPON_INFO_MWAVE = "weapon_info_mwave";
    public const string WEAPON_INFO_LASER = "weapon_info_laser";
    public const string WEAPON_INFO_ROCKET = "weapon_info_rocket";
    public const string WEAPON_INFO_MINE = "weapon_info_mine";
    public const string WEAPON_INFO_DITCH = "weapon_info_ditch";
    public const string WEAPON_INFO_FIRE = "weapon_info_fire";

}
