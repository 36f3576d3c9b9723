/*
 * Runs one level's state: money, health and the wave index, each sent to the HUD through its
 * setter, plus the selected unit with its range circle and selection frame. Awake finds the HUD
 * and audio manager by tag. Start then clears the audio counts, marks the level in progress, and
 * restores state from the last save or from start values. Completing a wave pays a reward,
 * advances the wave and saves a snapshot and the levels list. Winning or losing sets gameIsEnded,
 * which decides whether the list entry is saved as passed and stops losing from firing twice.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
    public int levelId;
    public int startHealth = 15;
    public int startMoney = 500;

    // power up settings
    public int powerUpCoefficient = 1;

    public GameObject towerRangePrefab;
    public GameObject selectionFramePrefab;

    /// <summary>
    /// Set by OnLevelComplete and OnWasted; SaveLevelsList writes PASSED with stars only while this
    /// is true.
    /// </summary>
    public bool gameIsEnded = false;

    private GameGUIController _guiController;
    private GameAudioManager audioManager;

    private int _money;
    private int _wave;
    private int _health;

    bool showGrid = false;

    /// <summary>
    /// Assigned from outside through WavesCount and used only in the wave label.
    /// </summary>
    int wavesCount;

    bool isDragAndZoomBlocked = false;


    GameObject selectedUnit;

    /// <summary>
    /// Created once in Start and reused, shown or hidden per selection.
    /// </summary>
    GameObject towerRange;
    /// <summary>
    /// Created on the first selection and moved afterwards.
    /// </summary>
    GameObject selectionFrame;

    private void Awake()
    {
        _guiController = GameObject.FindGameObjectWithTag("HudCanvas").GetComponent<GameGUIController>();
        audioManager = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<GameAudioManager>();
        Commons.StayAwake();
    }

    void Start()
    {
        audioManager.ResetCounter();
        // While gameIsEnded is false this stores the level as IN_PROGRESS, keeping any stars
        // already earned.
        SaveLevelsList();
        towerRange = (GameObject)Instantiate(towerRangePrefab, Vector3.zero, Quaternion.identity);
        HideTowerRange();
        // Runs after towerRange exists and after Awake has found the HUD, because the setters
        // update the GUI.
        InitLevelFromSavedData();
    }

    private void InitLevelFromSavedData()
    {
        // A null result means no wave of this level has been saved, so start values are used.
        LevelDataCollector levelData = SaveLoader.LoadLevelFromLastPassedWave(levelId);
        if (levelData != null)
        {
            LevelPlayerInfo playerInfo = levelData.levelPlayerInfo;
            InitLevelPlayerInfo(playerInfo.money, playerInfo.health, playerInfo.wave);
            WeaponSpawner weaponSpawner = GetComponent<WeaponSpawner>();
            weaponSpawner.PlaceWeaponsFromSavedData(levelData.weaponsList);
        }
        else
        {
            InitLevelPlayerInfo(startMoney, startHealth, 0);
        }
    }

    /// <summary>
    /// Health set to 0 here would call OnWasted at once, since gameIsEnded is still false.
    /// </summary>
    private void InitLevelPlayerInfo(int money, int health, int wave)
    {
        Money = money;
        Health = health;
        Wave = wave;
    }

    void Update()
    {
        RotateRangeOverTime();
    }

    public int Money
    {
        get { return _money; }

        set
        {
            _money = value;
            _guiController.UpdateMoney(_money);
        }
    }

    public GameObject SelectedUnit
    {
        get { return selectedUnit;}

        // The setter needs a non-null unit, because the frame placement reads its position before
        // the range and panel update.
        set
        {
            selectedUnit = value;
            UpdateSelectedFramePosition();
            UpdateTowerRange(selectedUnit);
            _guiController.UpdateActionPanel(selectedUnit);
        }
    }

    private void UpdateTowerRange(GameObject unit)
    {
        // Tower units get a circle scaled by their current level's viewRange; any other unit hides
        // it.
        if (Commons.isTowerUnit(unit))
        {
            ShowTowerRange(unit.GetComponent<WeaponData>().CurrentLevel.viewRange);
        }
        else
        {
            HideTowerRange();
        }

    }

    public void ShowTowerRange(float rangeScale)
    {
        if(SelectedUnit == null)
        {
            return;
        }
        towerRange.SetActive(true);
        towerRange.transform.position = SelectedUnit.transform.position;
        // Only x and y are scaled; a viewRange of 3 gives scale (3, 3, 1).
        towerRange.transform.localScale = new Vector3(rangeScale, rangeScale, 1);
    }

    public void HideTowerRange()
    {
        towerRange.SetActive(false);
    }

    private void RotateRangeOverTime()
    {
        if (towerRange.activeSelf)
        {
            // Turns 10 degrees per second around z; deltaTime follows timeScale, so it stops while
            // paused.
            towerRange.transform.Rotate(Vector3.forward * Time.deltaTime * 10);
        }
    }

    private void UpdateSelectedFramePosition()
    {
        Vector3 newPosition = SelectedUnit.transform.position;
        if (selectionFrame == null)
        {
            selectionFrame = (GameObject)Instantiate(selectionFramePrefab, newPosition, Quaternion.identity);
        }
        selectionFrame.transform.position = newPosition;
        selectionFrame.SetActive(true);
    }

    public int Wave
    {
        get { return _wave; }

        // Private, so the wave advances only in OnWaveComplete or on restore.
        private set
        {
            _wave = value;
        }
    }

    public void OnWaveStarted()
    {
        _guiController.UpdateWaveInfo(Wave,WavesCount);
    }

    public void OnWaveComplete()
    {
        // The reward is based on money before the wave advances; saving after Wave++ makes a
        // reload start at the next wave.
        EarnMoneyForWaveEnd();

        Wave++;
        SaveGameForCurrentLevel();
        SaveLevelsList();
    }

    public void OnLevelComplete()
    {
        gameIsEnded = true;
        // GeneralGameManager wraps past the last level back to 1.
        GeneralGameManager.GetInstance().SelectedLevelId = levelId+1;

        SaveLevelsList();
        // The mid-level save is removed so replaying starts from wave 0.
        SaveLoader.DeleteSaveGameForLevel(levelId);

        _guiController.OnLevelComplete();
    }

    private void SaveLevelsList()
    {
        if (gameIsEnded)
        {
            SaveLoader.SaveLevelInLevelsList(new LevelItem(levelId, LevelStatus.PASSED, GenerateStarsForPassedLevel()));
        }
        else
        {
            LevelItem[] listOfLevels = SaveLoader.LoadLevelsList().levels;
            int stars = 0;

            // Looks for this level's entry so its stars survive; if none is found, 0 stars are
            // stored.
            foreach (LevelItem passedLevelItem in listOfLevels)
            {
                if (passedLevelItem.levelId == levelId)
                {
                    stars = passedLevelItem.stars;
                    break;
                }
            }

            SaveLoader.SaveLevelInLevelsList(new LevelItem(levelId, LevelStatus.IN_PROGRESS, stars));
        }
    }

    /// <summary>
    /// With startHealth 15: 15 gives 3 stars, 8 to 14 give 2 (threshold 7.5), and 7 or less gives
    /// 1.
    /// </summary>
    private int GenerateStarsForPassedLevel()
    {
        int stars = 1;
        if (Health == startHealth)
        {
            stars = 3;
        }else if (Health >= startHealth * 0.5f)
        {
            stars = 2;
        }
        return stars;
    }

    /// <summary>
    /// Stores towers with their upgrade index and barriers with level -1 as one array for
    /// WeaponSpawner to place again.
    /// </summary>
    private void SaveGameForCurrentLevel()
    {
        LevelPlayerInfo playerInfo = new LevelPlayerInfo();
        playerInfo.health = Health;
        playerInfo.money = Money;
        playerInfo.wave = Wave;

        GameObject[] towers = GameObject.FindGameObjectsWithTag("Tower");
        GameObject[] barriers = GameObject.FindGameObjectsWithTag("Barrier");

        List<LevelTowerData> towerDataList = new List<LevelTowerData>();

        foreach (GameObject tower in towers)
        {
            LevelTowerData towerData = new LevelTowerData();
            towerData.position = tower.gameObject.transform.position;
            towerData.level = tower.gameObject.GetComponent<WeaponData>().getCurrentLevelIndex();
            towerData.weaponClass = tower.gameObject.GetComponent<WeaponSpecs>().WeaponClass();
            towerData.weaponType = WeaponType.TOWER;
            towerDataList.Add(towerData);
        }

        foreach (GameObject barrier in barriers)
        {
            LevelTowerData barrierData = new LevelTowerData();
            barrierData.position = barrier.gameObject.transform.position;
            barrierData.level = -1;
            barrierData.weaponClass = barrier.gameObject.GetComponent<WeaponSpecs>().WeaponClass();
            barrierData.weaponType = WeaponType.BARRIER;
            towerDataList.Add(barrierData);
        }

        LevelDataCollector levelData = new LevelDataCollector(levelId, playerInfo, towerDataList.ToArray());
        SaveLoader.SaveLevelForFinishedWave(levelData);
    }

    public int Health
    {
        get
        {
            return _health;
        }

        set
        {
            // Negative values are ignored, so health stays at 0 once reached and the decrement in
            // OnEnemyOnBase has no effect there.
            if(value < 0)
            {
                return;
            }

            _health = value;
            _guiController.UpdateHealth(_health);
            
            // Fires once, because OnWasted sets gameIsEnded.
            if (_health == 0 && gameIsEnded == false)
            {
                OnWasted();
            }
        }
    }

    public void OnEnemyOnBase()
    {
        Health--;
        audioManager.PlayEnemyOnBase();
        _guiController.OnEnemyDestroyed();
    }

    void OnWasted()
    {
        gameIsEnded = true;
        _guiController.OnWasted();
    }

    public bool IsDragAndZoomBlocked
    {
        get { return isDragAndZoomBlocked; }
        set
        {
            isDragAndZoomBlocked = value;
        }
    }

    public bool IsEnoughMoney(int costOfAction)
    {
        return Money >= costOfAction;
    }

    /// <summary>
    /// Subtracts without a balance check; IsEnoughMoney is the test for that.
    /// </summary>
    public void PayMoney(int amount)
    {
        Money -= amount;
    }

    public void EarnMoney(int amount)
    {
        Money += amount;
    }

    public void OnEnemyDefeated(int rewardAmount)
    {
        Money += rewardAmount;
        _guiController.OnEnemyDestroyed();
    }

    public bool ShowGrid
    {
        get
        {
            return showGrid;
        }
    }

    private void EarnMoneyForWaveEnd()
    {
        int moneyReward = 0;
        // At or below the limit the reward is proportional; for example, a coefficient of 0.1 on
        // 437 money gives RoundToInt(43.7) = 44. Above the limit a fixed maximum is paid.
        if (Money <= Constants.END_OF_WAVE_MONEY_REWARD_CALCULATION_LIMIT)
        {
            moneyReward = Mathf.RoundToInt(Money * Constants.END_OF_WAVE_MONEY_REWARD_COEFFICIENT);
        }
        else
        {
            moneyReward = Constants.END_OF_WAVE_MONEY_REWARD_MAXIMUM;
        }
        Money += moneyReward;

        _guiController.ShowRewardNotification(moneyReward);
    }


    public void OnSellWeapon(int reward)
    {
        EarnMoney(reward);
        _guiController.ShowRewardNotification(reward);
    }

    public void OnWaitingForNextWave()
    {
        _guiController.UpdateWaveInfo(Wave, WavesCount);
        _guiController.HideHerdsInfo();
        _guiController.ShowTimeBeforeNextWave();
    }

    public int WavesCount
    {
        get
        {
            return wavesCount;
        }

        set
        {
            wavesCount = value;
        }
    }

    public void SetWaveHerdsCountInfo(HerdCountInfo herdCountInfo)
    {
        _guiController.UpdateHerdsInfo(herdCountInfo);
    }
}
