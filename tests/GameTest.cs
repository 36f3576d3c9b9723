using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example as a player would, with its own save folder, and fails a test in which a
/// script threw.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string saves = Path.Combine(Path.GetTempPath(), "td-tests", Guid.NewGuid().ToString("N"));
    protected Player player;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saves);
    }

    /// <summary>Launches the game: scene 0, as on a fresh start of the player.</summary>
    protected void Launch() { player = new Player(); }

    protected string Run(params string[] lines)
    {
        if (player == null) Launch();
        var output = new StringBuilder();
        foreach (string line in lines) output.Append(player.Run(line));
        return output.ToString();
    }

    protected string Screen() { return Run("screen"); }

    /// <summary>From the menu to the level, the first-launch help closed.</summary>
    protected void StartLevel(int levelId)
    {
        Run("click Play", "click Level" + levelId, "click Start");
        if (Screen().Contains("HelpDialog:")) Run("click CloseHelp");
        Run("wait 0.1");
    }

    /// <summary>The screen's line for that object, without its indent.</summary>
    protected string Line(string name)
    {
        foreach (string line in Screen().Split('\n'))
        {
            if (line.TrimStart().StartsWith(name + ":") || line.StartsWith(name + " [")) return line.Trim();
        }
        return null;
    }

    /// <summary>The screen's line after that object's line, its first child with something to show.</summary>
    protected string Next(string name)
    {
        string[] lines = Screen().Split('\n');
        int index = Array.FindIndex(lines, line => line.TrimStart().StartsWith(name + ":"));
        return index < 0 ? null : lines[index + 1].Trim();
    }

    protected static GameObject Root(string name)
    {
        return Array.Find(UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects(), go => go.name == name);
    }

    protected static int Scene() { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex; }

    /// <summary>A level saved after its wave-th wave, with those weapons.</summary>
    protected static void SaveLevel(int levelId, int wave, int money, int health, params LevelTowerData[] weapons)
    {
        var info = new LevelPlayerInfo { wave = wave, money = money, health = health };
        SaveLoader.SaveLevelForFinishedWave(new LevelDataCollector(levelId, info, weapons));
    }

    protected static LevelTowerData Weapon(WeaponClass weaponClass, WeaponType type, int level, float x, float y)
    {
        return new LevelTowerData { weaponClass = weaponClass, weaponType = type, level = level, position = new Vector3(x, y, 0) };
    }

    protected static GameManager Manager()
    {
        return GameObject.FindGameObjectWithTag(Constants.TAG_GAME_CONTROLLER).GetComponent<GameManager>();
    }

    protected static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

    /// <summary>Waits in short steps until the condition holds, failing after the seconds given.</summary>
    protected void WaitUntil(Func<bool> condition, float seconds)
    {
        for (float waited = 0; !condition(); waited += 0.5f)
        {
            Assert.True(waited < seconds, "timed out");
            Run("wait 0.5");
        }
    }

    public void Dispose()
    {
        if (Directory.Exists(saves)) Directory.Delete(saves, true);
        Assert.Empty(Host.Errors);
    }
}
