/*
 * Serializable records for saving: a level's player stats and placed weapons bundled in
 * LevelDataCollector, the levels list with each level's status and stars, and general settings
 * such as language, difficulty, music, sound and first-launch flag.
 */
using UnityEngine;
using System;

[Serializable]
public class LevelPlayerInfo {
	public int money;
	public int health;
	public int wave;
}

[Serializable]
public class LevelTowerData {
	public WeaponClass weaponClass;
	public WeaponType weaponType;
	/// <summary>
	/// Upgrade index for towers; GameManager saves barriers with -1.
	/// </summary>
	public int level;
	public SerializableVector3 position;
}

[Serializable]
public class LevelDataCollector {
	/// <summary>
	/// Readonly, so a collector is only filled through its constructor.
	/// </summary>
	public readonly int levelId; 
	public readonly LevelPlayerInfo levelPlayerInfo;
	public readonly LevelTowerData[] weaponsList;

	public LevelDataCollector(int levelId, LevelPlayerInfo levelPlayerInfo, LevelTowerData[] weaponsList){
		this.levelId = levelId;
		this.levelPlayerInfo = levelPlayerInfo;
		this.weaponsList = weaponsList;
	}
}

[Serializable]
public class LevelItem {
    public int levelId;
    public LevelStatus status;
    public int stars;

    public LevelItem(int levelId, LevelStatus status, int stars)
    {
        this.levelId = levelId;
        this.status = status;
        this.stars = stars;
    }
}

[Serializable]
public class LevelsListData
{
    public LevelItem[] levels;
    public int lastLevelPlayed;

    public LevelsListData(int lastLevelPlayed, LevelItem[] levels)
    {
        this.levels = levels;
        this.lastLevelPlayed = lastLevelPlayed;
    }

    /// <summary>
    /// Starting list with only level 1 open and no stars; the static instance is shared, so changes
    /// to its array affect every later use of it.
    /// </summary>
    public static LevelsListData FIRST = new LevelsListData(SaveLoader.NO_LEVEL_PLAYED_BEFORE, new LevelItem[] 
    {
        new LevelItem(1, LevelStatus.OPEN, 0),
    });
}

[Serializable]
public class GeneralInfo
{

    public int totalLevelsCount;
    public GameLanguage selectedLanguage;
    public GameDifficulty selectedDifficulty;


    public bool isMusicOn;
    public bool isSoundsOn;
    public bool isFirstLounch;

    /// <summary>
    /// Private, so new settings come only from CreateNew.
    /// </summary>
    GeneralInfo() { }

    /// <summary>
    /// Each new record starts with isFirstLounch set to true.
    /// </summary>
    public static GeneralInfo CreateNew(int totalLevels, bool hasMusic, bool hasSounds, GameLanguage language, GameDifficulty difficulty)
    {
        return new GeneralInfo()
        {
            totalLevelsCount = totalLevels,
            isMusicOn = hasMusic,
            isSoundsOn = hasSounds,
            selectedDifficulty = difficulty,
            selectedLanguage = language,
            isFirstLounch = true,
        };
        
    }
}
