/*
 * Drives the game through its player text commands, one test per feature: menu, options, level
 * list, building, upgrading, waves, pause and the debug panel. Each test starts from the empty
 * save folder GameTest gives it and often seeds that folder through SaveLoader before the first
 * Run. It then reads the results from the screen text, the active scene index, tagged objects or
 * the saves. Scene 0 is the menu and 1 the level list, while levels 1 and 2 run in scenes 2 and 3.
 * Long phases advance with WaitUntil, which steps the game half a second at a time.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of the game, driven as a player drives the example.
/// </summary>
public class JobTests : GameTest
{
    /// <summary>
    /// The music player: the AudioSource on the object tagged as audio manager.
    /// </summary>
    static AudioSource Music() { return GameObject.FindGameObjectWithTag(Constants.TAG_AUDIO_MANAGER).GetComponent<AudioSource>(); }

    /// <summary>
    /// The AudioSource on the HUD canvas, which the tests expect to play after a button click when
    /// sound is on.
    /// </summary>
    static AudioSource Clicks() { return GameObject.FindGameObjectWithTag(Constants.TAG_HUD_CANVAS).GetComponent<AudioSource>(); }

    [Fact]
    public void LaunchAppliesTheSavedPreferencesOrTheDefaults()
    {
        Launch();
        // With no saves, the menu shows English labels and music plays.
        Assert.Equal("Label: \"Play\"", Next("Play"));
        Assert.True(Music().isPlaying);
        // A second launch rereads the preferences saved here, so it shows Russian labels and music
        // off.
        SaveLoader.SaveGeneralInfo(GeneralInfo.CreateNew(4, false, true, GameLanguage.RUSSIAN, GameDifficulty.EASY));
        Launch();
        Assert.Equal("Label: \"Играть\"", Next("Play"));
        Assert.False(Music().isPlaying);
    }

    [Fact]
    public void PlayOpensTheLevelListAndContinueTheLastLevelPlayed()
    {
        Launch();
        // With an empty save folder Continue is disabled; starting level 1 below records it as the
        // last level played, so Continue then opens scene 2.
        Assert.EndsWith("disabled", Line("Continue"));
        Run("click Play");
        Assert.Equal(1, Scene());
        StartLevel(1);
        // Escape in the level opens the game menu, ExitToLevels returns to the level list, and
        // escape there goes back to the menu.
        Run("key escape", "click ExitToLevels", "key escape");
        Assert.Equal(0, Scene());
        Run("click Continue");
        Assert.Equal(2, Scene());
    }

    [Fact]
    public void MusicAndSoundSwitchesAreSavedAndHonoured()
    {
        // Both switches are turned off and the options closed, then a button is clicked to check
        // that no click sound starts.
        Run("click Options", "click Music", "click Sound", "key escape", "click CreditsButton");
        Assert.False(Music().isPlaying);
        Assert.False(Clicks().isPlaying);
        // The switches are written to the preferences save at once, and a relaunch shows them off.
        GeneralInfo info = SaveLoader.LoadGeneralInfo();
        Assert.False(info.isMusicOn);
        Assert.False(info.isSoundsOn);
        Launch();
        Run("click Options");
        Assert.EndsWith("off", Line("Music"));
        Assert.EndsWith("off", Line("Sound"));
    }

    [Fact]
    public void LanguageChangesEveryLabelAtOnceAndIsSaved()
    {
        Run("click Options", "click German");
        // The Music label changes while the options stay open, and the German flag swaps to its
        // checked sprite while English loses it.
        Assert.Equal("Label: \"Musik\"", Next("Music"));
        Assert.Contains("flag_german_checked", Line("German"));
        Assert.DoesNotContain("checked", Line("English"));
        Launch();
        Assert.Equal("Label: \"Spielen\"", Next("Play"));
    }

    [Fact]
    public void EscapeClosesCreditsAndOptionsAndOnTheBareMenuQuits()
    {
        Run("click CreditsButton");
        Assert.NotNull(Line("CreditsText"));
        Run("key escape", "click Options");
        Assert.Null(Line("CreditsText"));
        Assert.NotNull(Line("DeleteSaves"));
        // Escape closes the open panel first; the next escape, on the bare menu, quits.
        Run("key escape");
        Assert.Null(Line("DeleteSaves"));
        Assert.False(Host.HasQuit);
        Run("key escape");
        Assert.True(Host.HasQuit);
    }

    [Fact]
    public void DeleteSavesRemovesTheLevelSavesTheListAndThePreferences()
    {
        // Two level saves and a levels list, so the folder holds files before the delete.
        SaveLevel(1, 1, 300, 10);
        SaveLevel(4, 1, 300, 10);
        SaveLoader.SaveLevelInLevelsList(new LevelItem(1, LevelStatus.PASSED, 3));
        Run("click Options");
        Assert.NotEmpty(Directory.GetFiles(saves));
        Run("click DeleteSaves");
        Assert.Empty(Directory.GetFiles(saves));
    }

    [Fact]
    public void LevelButtonsShowProgressAndStartTheSelectedLevel()
    {
        // Level 1 is passed with two stars, level 2 is in progress and level 3 was never reached;
        // escape from the list returns to the menu.
        SaveLoader.SaveLevelInLevelsList(new LevelItem(1, LevelStatus.PASSED, 2));
        SaveLoader.SaveLevelInLevelsList(new LevelItem(2, LevelStatus.IN_PROGRESS, 0));
        Run("click Play", "key escape");
        Assert.Equal(0, Scene());
        Run("click Play");
        // Passed buttons are tinted Unity's green and in-progress ones its yellow; the first Star2
        // and Star3 lines show two lit stars of three, and Start stays disabled until a level is
        // picked.
        Assert.Contains("RGBA(0.000, 1.000, 0.000, 1.000)", Line("Level1"));
        Assert.Contains("RGBA(1.000, 0.922, 0.016, 1.000)", Line("Level2"));
        Assert.EndsWith("disabled", Line("Level3"));
        Assert.StartsWith("Star2: image star ", Line("Star2"));
        Assert.StartsWith("Star3: image star_disabled ", Line("Star3"));
        Assert.EndsWith("disabled", Line("Start"));
        Run("click Level2");
        // The picked level is marked by enabling its Outline, while the others keep theirs off.
        Assert.True(Root("HudCanvas").transform.Find("Level2").GetComponent<Outline>().enabled);
        Assert.False(Root("HudCanvas").transform.Find("Level1").GetComponent<Outline>().enabled);
        Run("click Start");
        Assert.Equal(3, Scene());
    }

    [Fact]
    public void ASavedLevelResumesAtItsWaveWithItsWeapons()
    {
        // Saved after wave 2 with a level-1 rifle tower at 0 0 and a mine at -5 2.
        SaveLevel(1, 2, 321, 9, Weapon(WeaponClass.TOWER_RIFLE, WeaponType.TOWER, 1, 0, 0), Weapon(WeaponClass.BARRIER_MINE, WeaponType.BARRIER, -1, -5, 2));
        StartLevel(1);
        Assert.Equal("Money: \"321\"", Line("Money"));
        Assert.Equal("Health: \"9\"", Line("Health"));
        // Two waves are done out of three, so the counter shows the third.
        Assert.Equal("WaveNumber: \"3 / 3\"", Line("WaveNumber"));
        Assert.Equal("RifleTower(Clone) [Tower] at 0 0", Line("RifleTower(Clone)"));
        Assert.Equal("Mine(Clone) [Barrier] at -5 2", Line("Mine(Clone)"));
        // The spots under the restored weapons no longer show.
        Assert.Null(Line("TowerSpot2"));
        Assert.Null(Line("BarrierSpot1"));
        // The tower comes back at the saved level index 1.
        Assert.Equal(1, Tagged(Constants.TAG_TOWER)[0].GetComponent<WeaponData>().getCurrentLevelIndex());
    }

    [Fact]
    public void SelectingASpotOpensItsPanelAndBuyingPlacesPaysAndSelects()
    {
        StartLevel(1);
        Assert.Equal("Money: \"500\"", Line("Money"));
        // Tapping the tower spot opens the towers panel and OpenClose hides it; tapping the
        // barrier spot at -5 2 shows the barriers panel instead.
        Run("tap 0 0");
        Assert.NotNull(Line("TowersPanel"));
        Run("click OpenClose");
        Assert.Null(Line("TowersPanel"));
        Run("tap -5 2");
        Assert.NotNull(Line("BarriersPanel"));
        Assert.Null(Line("TowersPanel"));
        // The money falls by 200 across both buys, and the tower at 0 0 ends up selected with its
        // manage panel, its range and a frame placed on it.
        Run("tap -6 0", "click BuyRifleTower", "tap 0 0", "click BuyRifleTower");
        Assert.Equal("Money: \"300\"", Line("Money"));
        Assert.Contains("RifleTower(Clone) [Tower] at 0 0", Screen());
        Assert.NotNull(Line("ManagePanel"));
        Assert.True(Root("TowerRange(Clone)").activeSelf);
        Assert.Equal(Vector3.zero, Root("TowerRange(Clone)").transform.position);
        Assert.Equal(Vector3.zero, Root("spot_frame(Clone)").transform.position);
        // A buy on a unit that is no spot places nothing, so it pays nothing.
        GameObject tower = Manager().SelectedUnit;
        // PlaceWeapon is called on the button directly, while the new tower is still selected.
        Root("HudCanvas").transform.Find("ActionPanel").Find("TowersPanel").Find("BuyRifleTower").GetComponent<TowerButton>().PlaceWeapon();
        Assert.Equal("Money: \"300\"", Line("Money"));
        Assert.Same(tower, Manager().SelectedUnit);
        // With another spot selected and 300 left, the laser buy is enabled and the microwave buy
        // is not.
        Run("tap 4 0");
        Assert.EndsWith("enabled", Line("BuyLaserTower"));
        Assert.EndsWith("disabled", Line("BuyMicrowaveTower"));
    }

    [Fact]
    public void UpgradeUpToTheLastLevelAndSellForHalfOfAllSpent()
    {
        SaveLevel(1, 0, 2000, 15);
        StartLevel(1);
        Run("tap 0 0", "click BuyRifleTower");
        // Money after three upgrades is 1300, so the buy and the upgrades cost 700 together; the
        // sell price is half of that, 350, which brings the money back to 1650.
        Assert.Equal("Price: \"$150\"", Next("UpgradeButton"));
        Run("click UpgradeButton", "click UpgradeButton", "click UpgradeButton");
        Assert.Equal("Money: \"1300\"", Line("Money"));
        Assert.Equal("Price: \"max\"", Next("UpgradeButton"));
        // Run returns the player's output; a click on the disabled button gives only that notice,
        // and the level index stays at 3.
        Assert.Equal("UpgradeButton is disabled\n", Run("click UpgradeButton"));
        Assert.Equal(3, Tagged(Constants.TAG_TOWER)[0].GetComponent<WeaponData>().getCurrentLevelIndex());
        Assert.Equal("Price: \"$350\"", Next("SellButton"));
        Run("click SellButton");
        Assert.Equal("Money: \"1650\"", Line("Money"));
        Assert.Equal("RewardText: \"+350$\"", Line("RewardText"));
        // Selling puts a tower spot back at 0 0 and leaves no tower.
        Assert.Equal("TowerSpot(Clone) [TowerSpot] at 0 0", Line("TowerSpot(Clone)"));
        Assert.Empty(Tagged(Constants.TAG_TOWER));
    }

    [Fact]
    public void TheInfoDialogDescribesTheSelectedWeaponInTheLanguage()
    {
        // Russian is picked in the options before the level starts.
        Run("click Options", "click Russian", "key escape");
        StartLevel(1);
        Run("tap 0 0", "click BuyRifleTower", "click InfoButton");
        Assert.Equal("WeaponNameText: \"Пулемётная башня\"", Line("WeaponNameText"));
        Assert.Equal("InfoText: \"Быстрые выстрелы по врагу, ближайшему к базе.\"", Line("InfoText"));
        Assert.StartsWith("Icon: image rifletower_1", Line("Icon"));
    }

    [Fact]
    public void WavesCountDownComeFromTheLevelFileAndArePaidAndSaved()
    {
        StartLevel(1);
        // At 1.5 seconds the countdown toast shows 5 seconds to the wave; 4 seconds later the wave
        // of 5 enemies has begun, with one spawned.
        Run("wait 1.5");
        Assert.Equal("ToastText: \"Next wave in 5\"", Line("ToastText"));
        Run("wait 4");
        Assert.Equal("Count: \"x5\"", Line("Count"));
        Assert.NotNull(Line("WaveProgress"));
        Assert.Single(Tagged(Constants.TAG_ENEMY));
        // With no weapons, health goes from 15 to 10, one for each of the 5 enemies. The wave pays
        // 50, a tenth of the 500 held, giving 550.
        WaitUntil(() => Manager().Wave == 1, 60);
        Assert.Equal("Money: \"550\"", Line("Money"));
        Assert.Equal("RewardText: \"+50$\"", Line("RewardText"));
        // The finished wave is saved at once as wave 1 with 550 money and 10 health.
        LevelPlayerInfo saved = SaveLoader.LoadLevelFromLastPassedWave(1).levelPlayerInfo;
        Assert.Equal(new[] { 1, 550, 10 }, new[] { saved.wave, saved.money, saved.health });
    }

    [Fact]
    public void TheLastWaveCompletesTheLevelAndNoHealthWastesIt()
    {
        // Two level-3 towers clear level 1's last wave without losing health, so 15 health gives 3
        // stars.
        SaveLevel(1, 2, 100, 15, Weapon(WeaponClass.TOWER_RAIL, WeaponType.TOWER, 3, 0, 0), Weapon(WeaponClass.TOWER_LASER, WeaponType.TOWER, 3, -6, 0));
        StartLevel(1);
        WaitUntil(() => Line("LevelCompleteDialog") != null, 90);
        LevelsListData list = SaveLoader.LoadLevelsList();
        // Passing opens level 2 and deletes level 1's wave save.
        Assert.Equal(new[] { "1 PASSED 3", "2 OPEN 0" }, list.levels.Select(l => l.levelId + " " + l.status + " " + l.stars));
        Assert.Null(SaveLoader.LoadLevelFromLastPassedWave(1));
        // Level 2 runs in scene 3 with no weapons, so its health drops to 0 and the wasted dialog
        // opens; ResetWave then shows health 7 at wave 2 of 4.
        Run("click NextLevel");
        Assert.Equal(3, Scene());
        WaitUntil(() => Line("WastedDialog") != null, 150);
        Assert.Equal("Health: \"0\"", Line("Health"));
        Run("click ResetWave", "wait 0.1");
        Assert.Equal("Health: \"7\"", Line("Health"));
        Assert.Equal("WaveNumber: \"2 / 4\"", Line("WaveNumber"));
    }

    [Fact]
    public void TowersKillTheEnemiesForTheirReward()
    {
        StartLevel(1);
        Run("tap 0 0", "click BuyRifleTower");
        // The money right after buying the rifle tower, before any kill.
        int money = Manager().Money;
        WaitUntil(() => Manager().Wave == 1, 60);
        // The wave has 5 enemies and each one that reaches the base costs 1 of the 15 health, so
        // the rest were killed. Each kill pays 10, and the wave reward is a tenth of the money
        // then held, rounded: with 300 and 3 kills, 330 + 33 = 363.
        int kills = 5 - (15 - Manager().Health);
        Assert.True(kills > 0);
        Assert.Equal(money + 10 * kills + Mathf.RoundToInt((money + 10 * kills) * 0.1f), Manager().Money);
    }

    [Fact]
    public void AMineExplodesOnTheFirstEnemyAndTurnsBackIntoASpot()
    {
        StartLevel(1);
        // The mine costs 50 (500 to 450); it disappears when it goes off, its spot returns and one
        // explosion remains, and the kill pays 10 (460).
        Run("tap -5 2", "click BuyMine");
        Assert.Equal("Money: \"450\"", Line("Money"));
        WaitUntil(() => Line("Mine(Clone)") == null, 30);
        Assert.Equal("BarrierSpot(Clone) [BarrierSpot] at -5 2", Line("BarrierSpot(Clone)"));
        Assert.Single(Tagged(Constants.TAG_EXPLOSION));
        Run("wait 0.1");
        Assert.Equal("Money: \"460\"", Line("Money"));
    }

    [Fact]
    public void PauseSpeedUpTheGameMenuAndTheFirstLaunchHelp()
    {
        // The level is started without StartLevel so the first-launch help stays open; time is
        // held at 0 until the help is closed, and closing it saves that it was seen.
        Run("click Play", "click Level1", "click Start");
        Assert.NotNull(Line("HelpDialog"));
        Assert.Equal(0, Time.timeScale);
        Run("click CloseHelp");
        Assert.Equal(1, Time.timeScale);
        Assert.False(SaveLoader.LoadGeneralInfo().isFirstLounch);
        // SpeedUp doubles the time scale; a second SpeedUp click and then Pause leave time
        // stopped.
        Run("click SpeedUp");
        Assert.Equal(2, Time.timeScale);
        Run("click SpeedUp", "click Pause");
        Assert.Equal(0, Time.timeScale);
        // Unpausing and then pressing escape opens the game menu, again at time 0.
        Run("click Pause", "key escape");
        Assert.NotNull(Line("GameMenu"));
        Assert.Equal(0, Time.timeScale);
        Run("click GameOptions");
        Assert.NotNull(Line("GameOptionsMenu"));
        Assert.Null(Line("GameMenu"));
        // Escape backs out of the options; ResetLevelMenu then asks for approval, which
        // CancelReset drops.
        Run("key escape", "click ResetLevelMenu");
        Assert.NotNull(Line("ApproveText"));
        // Help replaces the menu panel; the two escapes leave no menu panel and time back at 1.
        Run("click CancelReset", "click Help");
        Assert.NotNull(Line("HelpText"));
        Assert.Null(Line("MenuPanel"));
        Run("key escape", "key escape");
        Assert.Null(Line("MenuPanel"));
        Assert.Equal(1, Time.timeScale);
        // On a new launch the help stays shut, since the saved flag says it was seen.
        Launch();
        Run("click Play", "click Level1", "click Start");
        Assert.Null(Line("HelpDialog"));
    }

    [Fact]
    public void TheDebugPanelCheats()
    {
        StartLevel(1);
        // 500 + 50 + 500 - 50 = 1000, and 15 + 1 + 10 = 26.
        Run("click Debug", "click Money+50", "click Money+500", "click Money-50", "click Health+1", "click Health+10");
        Assert.Equal("Money: \"1000\"", Line("Money"));
        Assert.Equal("Health: \"26\"", Line("Health"));
        // PowerUp sets the coefficient to 10, PowerUpUp takes it to 20, and MegaSpeed sets the
        // time scale to 5.
        Run("click PowerUp");
        Assert.Equal(10, Manager().powerUpCoefficient);
        Run("click PowerUpUp", "click MegaSpeed", "click HideDebug");
        Assert.Equal(20, Manager().powerUpCoefficient);
        Assert.Equal(5, Time.timeScale);
        Assert.Null(Line("DebugPanel"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void SoundsPlayOnlyWhenSoundIsOn(bool isSoundOn)
    {
        // Music is on and sound is on or off depending on the theory's case, written before the
        // first launch.
        SaveLoader.SaveGeneralInfo(GeneralInfo.CreateNew(4, true, isSoundOn, GameLanguage.ENGLISH, GameDifficulty.EASY));
        Run("click Options");
        Assert.Equal(isSoundOn, Clicks().isPlaying);
        Run("key escape");
        StartLevel(1);
        // A rifle tower on the spot at 4 -4, whose shots are listened for.
        Run("tap 4 -4", "click BuyRifleTower");
        AudioSource shot = Tagged(Constants.TAG_TOWER)[0].GetComponentInChildren<RifleShooting>().GetComponent<AudioSource>();
        AudioSource enemyOnBase = GameObject.FindGameObjectWithTag(Constants.TAG_AUDIO_MANAGER).transform.GetChild(0).GetComponent<AudioSource>();
        bool shotHeard = false, baseHeard = false;
        // isPlaying is true only while a sound plays, so each check ORs it into a flag; the wait
        // ends once a sound is heard or wave 1 is over.
        WaitUntil(() => (shotHeard |= shot.isPlaying) || Manager().Wave == 1, 60);
        // Selling the tower lets enemies reach the base; the sound read is on the audio manager's
        // first child, and the wait stops once health falls below 10.
        Run("tap 4 -4", "click SellButton");
        WaitUntil(() => (baseHeard |= enemyOnBase.isPlaying) || Manager().Health < 10, 90);
        Assert.Equal(isSoundOn, shotHeard);
        Assert.Equal(isSoundOn, baseHeard);
        // The shot's volume is 0.1 in both cases.
        Assert.Equal(0.1f, shot.volume);
    }
}
