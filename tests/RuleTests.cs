/*
 * Checks the game rules that the feature tests rely on: star counts, the wave reward cap, pause
 * and escape order, ice tower targeting, resuming at a saved wave, single payment per kill, kept
 * menu objects and the effect of each tower and barrier. Like JobTests, it seeds saves through
 * GameTest helpers and starts level 1. It advances time with Run or WaitUntil, then reads the
 * screen, GameManager or tagged objects.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// Two level-3 towers that clear level 1's last wave without losing health, as the star test
    /// checks.
    /// </summary>
    static readonly LevelTowerData[] StrongTowers =
    {
        Weapon(WeaponClass.TOWER_RAIL, WeaponType.TOWER, 3, 0, 0), Weapon(WeaponClass.TOWER_LASER, WeaponType.TOWER, 3, -6, 0),
    };

    /// <summary>
    /// Health left decides the stars: 8 gives 2 and 7 gives 1, while 15 gives 3 in JobTests.
    /// </summary>
    [Theory]
    [InlineData(8, 2)]
    [InlineData(7, 1)]
    public void StarsComeFromTheHealthLeft(int health, int stars)
    {
        SaveLevel(1, 2, 100, health, StrongTowers);
        StartLevel(1);
        WaitUntil(() => Line("LevelCompleteDialog") != null, 90);
        Assert.Equal(health, Manager().Health);
        Assert.Equal(stars, SaveLoader.LoadLevelsList().levels[0].stars);
    }

    [Fact]
    public void AboveFiveHundredTheWaveRewardIsFifty()
    {
        // With 1000 held, a tenth would be 100, but the reward is 50, the same as at 500.
        SaveLevel(1, 0, 1000, 15);
        StartLevel(1);
        WaitUntil(() => Manager().Wave == 1, 60);
        Assert.Equal("Money: \"1050\"", Line("Money"));
    }

    [Fact]
    public void PauseWinsOverSpeedUpAndAManualPauseOutlastsThePanels()
    {
        StartLevel(1);
        // Pause overrides the doubled speed, opening and closing the game menu keeps the manual
        // pause, and unpausing restores speed 2.
        Run("click SpeedUp", "click Pause");
        Assert.Equal(0, Time.timeScale);
        Run("key escape", "key escape");
        Assert.Equal(0, Time.timeScale);
        Run("click Pause");
        Assert.Equal(2, Time.timeScale);
    }

    [Fact]
    public void EscapeClosesTheApprovalBeforeTheMenuAndIsLockedOnceTheLevelIsLost()
    {
        SaveLevel(1, 2, 100, 1);
        StartLevel(1);
        // Escape with the reset approval open closes only the approval and leaves the game menu.
        Run("key escape", "click ResetLevelMenu", "key escape");
        Assert.Null(Line("ApproveText"));
        Assert.NotNull(Line("GameMenu"));
        Run("key escape");
        WaitUntil(() => Line("WastedDialog") != null, 60);
        // Once the level is lost, escape opens no menu, and ResetLevel deletes the wave save and
        // restarts at 15 health.
        Run("key escape");
        Assert.Null(Line("MenuPanel"));
        Run("click ResetLevel");
        Assert.Null(SaveLoader.LoadLevelFromLastPassedWave(1));
        Assert.Equal("Health: \"15\"", Line("Health"));
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(3, false)]
    public void OnlyTheSmartIceTowerSkipsSlowedEnemies(int level, bool firesAtSlowed)
    {
        // A level-0 ice tower at -6 4 is expected to fire at slowed enemies, while a level-3 one
        // does not.
        SaveLevel(1, 0, 500, 15, Weapon(WeaponClass.TOWER_ICE, WeaponType.TOWER, level, -6, 4));
        StartLevel(1);
        var seen = new HashSet<GameObject>();
        var targetFreezeLevels = new List<float>();
        // 600 steps of about 1/30 second, some 20 seconds. Each new bullet is recorded once, with
        // its target's freeze level at the frame it appears; a level below 1 counts as slowed.
        for (int frame = 0; frame < 600; frame++)
        {
            Run("wait 0.0333");
            foreach (GameObject bullet in UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects())
            {
                if (bullet.name != "IceBullet(Clone)" || !seen.Add(bullet)) continue;
                targetFreezeLevels.Add(bullet.GetComponent<BaseBulletBehaviour>().target.GetComponent<MoveEnemy>().getFreezeLevel());
            }
        }
        // More than three shots, so the result does not rest on one or two bullets.
        Assert.True(targetFreezeLevels.Count > 3);
        Assert.Equal(firesAtSlowed, targetFreezeLevels.Any(freezeLevel => freezeLevel < 1));
    }

    [Fact]
    public void ASavedGameStartsAtItsSavedWave()
    {
        // Saved after wave 1, so 6 seconds later the second wave runs: 8 enemies, led by MED_WEAK.
        SaveLevel(1, 1, 500, 15);
        StartLevel(1);
        Run("wait 6");
        Assert.Equal("Count: \"x8\"", Line("Count"));
        Assert.StartsWith("MED_WEAK(Clone)", Tagged(Constants.TAG_ENEMY)[0].name);
    }

    [Fact]
    public void AnEnemyKilledTwiceInOneFrameIsPaidOnce()
    {
        StartLevel(1);
        WaitUntil(() => Tagged(Constants.TAG_ENEMY).Length > 0, 10);
        // Two explosions from the mine's prefab land on the first enemy in the same frame; it dies
        // but pays 10 only once, 500 to 510.
        GameObject explosion = Manager().GetComponent<WeaponSpawner>().GetWeaponPrefabByClass(WeaponClass.BARRIER_MINE).GetComponent<MineBehavior>().explosionPrefab;
        Vector3 position = Tagged(Constants.TAG_ENEMY)[0].transform.position;
        Object.Instantiate(explosion, position, Quaternion.identity);
        Object.Instantiate(explosion, position, Quaternion.identity);
        Run("wait 0.1");
        Assert.Empty(Tagged(Constants.TAG_ENEMY));
        Assert.Equal("Money: \"510\"", Line("Money"));
    }

    [Fact]
    public void TheKeptObjectsOfAReloadedMenuDestroyTheirDuplicates()
    {
        Launch();
        GeneralGameManager general = GeneralGameManager.GetInstance();
        MusicSingleton music = MusicSingleton.GetInstance();
        // Going to the list and back reloads the menu scene; each object kept from the first load
        // stays the only one with its tag, and GetInstance still returns it.
        Run("click Play", "key escape");
        Assert.Equal(0, Scene());
        Assert.Equal(new[] { general.gameObject }, Tagged(Constants.TAG_GENERAL_GAME_CONTROLLER));
        Assert.Equal(new[] { music.gameObject }, Tagged(Constants.TAG_AUDIO_MANAGER));
        Assert.Same(general, GeneralGameManager.GetInstance());
        Assert.Same(music, MusicSingleton.GetInstance());
    }

    [Theory]
    [InlineData("BuyIceTower", true)]
    [InlineData("BuyRailTower", true)]
    [InlineData("BuyRocketTower", true)]
    [InlineData("BuyLaserTower", false)]
    [InlineData("BuyMicrowaveTower", false)]
    public void EveryTowerKills(string buyButton, bool shotsLeaveTheVolumeAsSet)
    {
        // With each tower alone on the spot at 0 0, fewer than five of wave 1's enemies reach the
        // base; only the theory's first three cases also check the shot volume.
        StartLevel(1);
        Run("tap 0 0", "click " + buyButton);
        AudioSource shot = Tagged(Constants.TAG_TOWER)[0].GetComponentInChildren<BaseShooting>().GetComponent<AudioSource>();
        WaitUntil(() => Manager().Wave == 1, 60);
        Assert.True(Manager().Health > 10);
        if (shotsLeaveTheVolumeAsSet) Assert.Equal(0.1f, shot.volume);
    }

    [Fact]
    public void ADitchSlowsAndMarksEnemiesAndTurnsBackIntoASpotAfterItsLimit()
    {
        StartLevel(1);
        Run("tap -5 2", "click BuyDitch");
        GameObject enemy = null;
        // Waits for an enemy past the ditch at -5 2; its freeze level is 0.5 and its color is the
        // resin color.
        WaitUntil(() => (enemy = Tagged(Constants.TAG_ENEMY).FirstOrDefault(e => e.transform.position.x > -5)) != null, 30);
        Assert.Equal(0.5f, enemy.GetComponent<MoveEnemy>().getFreezeLevel());
        Assert.Equal(enemy.GetComponent<GotHitBehaviour>().resinColor, enemy.GetComponent<SpriteRenderer>().color);
        // After its limit the ditch gives its spot back, by the end of wave 1.
        WaitUntil(() => Line("BarrierSpot(Clone)") != null, 60);
        Assert.Equal(1, Manager().Wave);
    }

    [Fact]
    public void FireBurnsTheEnemiesThatCrossIt()
    {
        StartLevel(1);
        Run("tap -5 2", "click BuyFire");
        GameObject enemy = null;
        // An enemy that has crossed the fire at -5 2 and reached x > -1 is left with 15 health.
        WaitUntil(() => (enemy = Tagged(Constants.TAG_ENEMY).FirstOrDefault(e => e.transform.position.x > -1)) != null, 30);
        Assert.Equal(15f, enemy.GetComponent<GotHitBehaviour>().health);
    }
}
