/*
 * Tests SaveLoader directly, without launching the game, against the empty save folder each
 * GameTest instance gets. It covers level saves, the defaults when nothing is saved and the levels
 * list's rules.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The save rules the jobs rest on, each test with its own save folder.
/// </summary>
public class SaveLoaderTests : GameTest
{
    /// <summary>
    /// Each list item as "id STATUS stars".
    /// </summary>
    static string[] Levels() { return SaveLoader.LoadLevelsList().levels.Select(l => l.levelId + " " + l.status + " " + l.stars).ToArray(); }

    [Fact]
    public void ALevelSaveRoundTripsWithItsWeapons()
    {
        SaveLevel(3, 2, 321, 9, Weapon(WeaponClass.TOWER_ICE, WeaponType.TOWER, 2, 4, -4), Weapon(WeaponClass.BARRIER_FIRE, WeaponType.BARRIER, -1, 3, -2));
        LevelDataCollector loaded = SaveLoader.LoadLevelFromLastPassedWave(3);
        Assert.Equal(3, loaded.levelId);
        Assert.Equal(new[] { 2, 321, 9 }, new[] { loaded.levelPlayerInfo.wave, loaded.levelPlayerInfo.money, loaded.levelPlayerInfo.health });
        // The position is cast to Vector3 so it prints as Unity's two-decimal text.
        Assert.Equal(new[] { "TOWER_ICE TOWER 2 (4.00, -4.00, 0.00)", "BARRIER_FIRE BARRIER -1 (3.00, -2.00, 0.00)" },
            loaded.weaponsList.Select(w => w.weaponClass + " " + w.weaponType + " " + w.level + " " + (Vector3)w.position));
        // Deleting the save makes the load return null again.
        SaveLoader.DeleteSaveGameForLevel(3);
        Assert.Null(SaveLoader.LoadLevelFromLastPassedWave(3));
    }

    [Fact]
    public void NothingSavedGivesNoLevelSaveTheFirstListAndDefaultPreferences()
    {
        Assert.Null(SaveLoader.LoadLevelFromLastPassedWave(1));
        // With no list saved, only level 1 is open and no level counts as played; the preferences
        // default to 4 levels, music and sound on, English, easy and first launch.
        Assert.Equal(new[] { "1 OPEN 0" }, Levels());
        Assert.Equal(SaveLoader.NO_LEVEL_PLAYED_BEFORE, SaveLoader.LoadLevelsList().lastLevelPlayed);
        GeneralInfo info = SaveLoader.LoadGeneralInfo();
        Assert.Equal("4 True True ENGLISH EASY True", string.Join(" ", info.totalLevelsCount, info.isMusicOn, info.isSoundsOn, info.selectedLanguage, info.selectedDifficulty, info.isFirstLounch));
    }

    [Fact]
    public void TheLevelsListReplacesItemsRecordsTheLastLevelAndOpensTheNextOnAPass()
    {
        SaveLoader.SaveLevelInLevelsList(new LevelItem(1, LevelStatus.IN_PROGRESS, 0));
        Assert.Equal(new[] { "1 IN_PROGRESS 0" }, Levels());
        // Saving an item with an existing id replaces it, and a PASSED item also opens the next
        // level.
        SaveLoader.SaveLevelInLevelsList(new LevelItem(1, LevelStatus.PASSED, 2));
        Assert.Equal(new[] { "1 PASSED 2", "2 OPEN 0" }, Levels());
        SaveLoader.SaveLevelInLevelsList(new LevelItem(2, LevelStatus.IN_PROGRESS, 0));
        // Each save records its level as the last one played, even a replay of level 1, and leaves
        // level 2's status as it was.
        Assert.Equal(2, SaveLoader.LoadLevelsList().lastLevelPlayed);
        SaveLoader.SaveLevelInLevelsList(new LevelItem(1, LevelStatus.PASSED, 3));
        Assert.Equal(new[] { "1 PASSED 3", "2 IN_PROGRESS 0" }, Levels());
        Assert.Equal(1, SaveLoader.LoadLevelsList().lastLevelPlayed);
        // Deleting the list brings back the list of a fresh start.
        SaveLoader.DeleteSavedLevelsList();
        Assert.Equal(new[] { "1 OPEN 0" }, Levels());
    }
}
