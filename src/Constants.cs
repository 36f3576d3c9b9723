/*
 * Gathers shared game settings as static members: tuning numbers for towers, waves, enemies and
 * sound, tag and object-name strings, and save-file name parts. It holds no logic. Other code
 * reads these members directly, and const values are copied into each caller when that caller is
 * compiled.
 */
using UnityEngine;

public class Constants
{
    public const float TOWER_ROTATION_SPEED = 7.0f;
    
    public const float TOWER_SELL_COEFFICIENT = 0.5f;
    
    public const int TOWER_SHOOTING_ANGLE_MINIMUM = 5;

    public const int TOWERS_LEVELS_COUNT = 4;

    public const float END_OF_WAVE_MONEY_REWARD_COEFFICIENT = 0.1f;
    
    public const int END_OF_WAVE_MONEY_REWARD_MAXIMUM = 50;

    public const int END_OF_WAVE_MONEY_REWARD_CALCULATION_LIMIT = 500;
    
    /// <summary>
    /// Static rather than const, so it can be assigned at run time, and readers always get the
    /// current value rather than a copy fixed when they were compiled.
    /// </summary>
    public static int TIME_BETWEEN_WAVES = 5;

    public const float DEFAULT_TIME_BETWEEN_HERDS = 1.0f;
    
    public const float ENEMY_DAMAGE_COEFFCIENT_DIFFICULTY_2 = 0.6f; 
    
    /// <summary>
    /// Being an int, multiplying an int reward by this keeps the result integral, unlike the float
    /// damage coefficient above it.
    /// </summary>
    public const int ENEMY_REWARD_COEFFCIENT_DIFFICULTY_2 = 2;
    
    public const float EPSILON = 0.0001f;
    
    public const float FREEZE_ACCELERATION = 2.0f;

    public const float SOUND_VOLUME_COEFFICIENT = 3.0f;



    // members of hierarchy

    public const string TAG_HUD_CANVAS = "HudCanvas";
    
    /// <summary>
    /// Unity compares tags and object names as exact, case-sensitive strings, so each value here
    /// has to match the scene hierarchy character for character.
    /// </summary>
    public const string TAG_AUDIO_MANAGER = "AudioManager";

    public const string TAG_LEVEL_ENTRANCE = "LevelEntrance";

    public const string TAG_GENERAL_GAME_CONTROLLER = "GeneralGameController";

    public const string TAG_GAME_CONTROLLER = "GameController";

    public const string TAG_LEVELS_LIST_MANAGER = "LevelsListManager";

    public const string TAG_TOWER_SPOT = "TowerSpot";

    public const string TAG_BARRIER_SPOT = "BarrierSpot";

    public const string TAG_ENEMY = "Enemy";
    
    public const string TAG_LOCAL_WAIPOINTS = "LocalWaipoints";

    public const string TAG_BOUNDARY = "Boundary";

    public const string TAG_BULLET = "Bullet";

    public const string TAG_TOWER = "Tower";

    public const string TAG_BARRIER = "Barrier";

    public const string TAG_SHINE = "Shine";

    public const string TAG_EXPLOSION = "Explosion";

    public const string TAG_ROAD = "Road";

    public const string TAG_TOWER_RANGE = "TowerRange";

    /// <summary>
    /// The space inside this layer name is part of the name and must be kept for a lookup by name
    /// to match.
    /// </summary>
    public const string LAYER_PLACEMENT_SPOT = "Placement Spots";

    public const string NAME_SPOT_FRAME = "spot_frame";

    public const string NAME_HEALTH_BAR = "HealthBar";

    public const string NAME_HEALTH_BAR_BG = "HealthBarBg";
    
    public const string NAME_UPGRADE_BUTTON = "UpgradeButton";

    public const string NAME_SELL_BUTTON = "SellButton";

    public const string NAME_RANGE = "range";

    public const string NAME_RANGE_IMAGE = "range_image";

    public const string NAME_SMALL_EXPLOSION = "small_explosion";

    public const string NAME_BIG_EXPLOSION = "big_explosion";

    public const string NAME_WEAPON_INFO_TEXT = "InfoText";

    public const string NAME_WEAPON_NAME_TEXT = "WeaponNameText";

    public const string NAME_WEAPON_ICON = "WeaponIcon";

    public const string NAME_LASER_HAT = "LaserHat";

    /// <summary>
    /// Static rather than const, so unlike the names above it can be replaced at run time.
    /// </summary>
    public static string TEXT_MAX = "max";



    // paths 

    public const string PATH_LEVEL_SAVE_PREFIX = "savegamelvl";

    public const string PATH_LEVELS_LIST_SAVE_PREFIX = "lvllistsavegame";

    public const string PATH_GENERAL_INFO_SAVE_PREFIX = "generalsave";

    /// <summary>
    /// Includes its leading dot, so it can be appended straight after a file name.
    /// </summary>
    public const string PATH_SAVE_EXTENSION = ".yog";
}
