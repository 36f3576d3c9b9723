using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using UnityEngine;

/// <summary>
/// Reads and writes the level saves, the levels list and the general preferences as files in the
/// persistent data folder.
/// </summary>
public static class SaveLoader {

	/// <summary>
	/// lastLevelPlayed before any level was entered; no level has this id.
	/// </summary>
	public const int NO_LEVEL_PLAYED_BEFORE = -1;

	public static void SaveLevelForFinishedWave(LevelDataCollector levelData) {
		Save(LevelPath(levelData.levelId), levelData);
	}

	/// <summary>
	/// Null when the level has no save.
	/// </summary>
	public static LevelDataCollector LoadLevelFromLastPassedWave(int levelId) {
		return Load<LevelDataCollector>(LevelPath(levelId));
	}

	public static void DeleteSaveGameForLevel(int levelId) {
		File.Delete(LevelPath(levelId));
	}

	public static LevelsListData LoadLevelsList() {
		LevelsListData list = Load<LevelsListData>(LevelsListPath());
		return list != null ? list : LevelsListData.FIRST;
	}

	/// <summary>
	/// Replaces the item of that level or adds it, and makes it the last level played; a passed
	/// level opens the next one.
	/// </summary>
	public static void SaveLevelInLevelsList(LevelItem item) {
		var levels = new List<LevelItem>(LoadLevelsList().levels);
		int index = levels.FindIndex(level => level.levelId == item.levelId);
		if (index >= 0) {
			levels[index] = item;
		} else {
			levels.Add(item);
		}
		if (item.status == LevelStatus.PASSED && !levels.Exists(level => level.levelId == item.levelId + 1)) {
			levels.Add(new LevelItem(item.levelId + 1, LevelStatus.OPEN, 0));
		}
		Save(LevelsListPath(), new LevelsListData(item.levelId, levels.ToArray()));
	}

	public static void DeleteSavedLevelsList() {
		File.Delete(LevelsListPath());
	}

	/// <summary>
	/// Defaults when nothing is saved: four levels, music and sounds on, English, easy.
	/// </summary>
	public static GeneralInfo LoadGeneralInfo() {
		GeneralInfo info = Load<GeneralInfo>(GeneralInfoPath());
		return info != null ? info : GeneralInfo.CreateNew(4, true, true, GameLanguage.ENGLISH, GameDifficulty.EASY);
	}

	public static void SaveGeneralInfo(GeneralInfo info) {
		Save(GeneralInfoPath(), info);
	}

	public static void DeleteUserPreferences() {
		File.Delete(GeneralInfoPath());
	}

	private static string LevelPath(int levelId) {
		return SavePath(Constants.PATH_LEVEL_SAVE_PREFIX + levelId);
	}

	private static string LevelsListPath() {
		return SavePath(Constants.PATH_LEVELS_LIST_SAVE_PREFIX);
	}

	private static string GeneralInfoPath() {
		return SavePath(Constants.PATH_GENERAL_INFO_SAVE_PREFIX);
	}

	private static string SavePath(string name) {
		return Path.Combine(Application.persistentDataPath, name + Constants.PATH_SAVE_EXTENSION);
	}

	// The [Serializable] save classes are written as they are, private and readonly fields included.
	private static void Save<T>(string path, T data) {
		using (FileStream file = File.Create(path)) {
			new DataContractSerializer(typeof(T)).WriteObject(file, data);
		}
	}

	private static T Load<T>(string path) where T : class {
		if (!File.Exists(path)) {
			return null;
		}
		using (FileStream file = File.OpenRead(path)) {
			return (T)new DataContractSerializer(typeof(T)).ReadObject(file);
		}
	}
}
