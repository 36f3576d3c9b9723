/*
 * Tracks which entry of an ordered levels list a weapon object is at and keeps its scene state in
 * step with it. Every level change goes through the CurrentLevel setter. The setter shows only
 * that level's skin, resizes the child "range" collider, notifies the GameManager and the child's
 * BaseShooting, and recomputes the sell reward from all costs paid so far. Awake starts the weapon
 * at level 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WeaponData : MonoBehaviour
{

    public List<WeaponLevel> levels;
    private WeaponLevel currentLevel;
    private GameManager manager;
	private int sellReward;


	// Use this for initialization
	void Awake () {
        // Must be set before SetLevel, since the setter reaches manager.ShowTowerRange; an empty
        // levels list makes SetLevel(0) throw.
        manager = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
		SetLevel(0);
    }

	void Start () {
	}

	#region Level

	public WeaponLevel CurrentLevel
    {
        get
        {
            return currentLevel;
        }
        private set
        {
            // Stored first because the index lookup and the sell reward both read this field.
            currentLevel = value;
            int currentLevelIndex = getCurrentLevelIndex();
            updateSkin(currentLevelIndex);
            updateRange(currentLevelIndex);
			UpdateSellReward ();
		}
    }


    public void SetLevel(int levelIndex)
    {
        CurrentLevel = levels[levelIndex];
    }

	#endregion



	#region Tower
	private void updateRange(int currentLevelIndex)
    {
        float range = levels[currentLevelIndex].viewRange;
        for (int i = 0; i < levels.Count; i++)
        {
            // Only the current index passes, so the collider, manager and shooting updates run
            // once per call.
            if (i == currentLevelIndex)
            {
                GameObject shootRange = transform.Find("range").gameObject;
                CircleCollider2D rangeCollider = shootRange.GetComponent<CircleCollider2D>();
                rangeCollider.radius = range;

                manager.ShowTowerRange(range);

                UpdateShooting();
            }
        }
    }

    void UpdateShooting()
    {
        GameObject shootRange = transform.Find("range").gameObject;
        shootRange.GetComponent<BaseShooting>().UpdateShooting();

    }

    private void updateSkin(int currentLevelIndex)
    {
        GameObject currentLevelSkin = levels[currentLevelIndex].skin;

        // A null skin on the current level leaves every skin's active state unchanged.
        if (currentLevelSkin != null)
        {

            for (int i = 0; i < levels.Count; i++)
            {
                levels[i].skin.SetActive(i == currentLevelIndex);
            }
        }
    }

    #endregion

    #region Reward
    private void UpdateSellReward()
    {
        int weaponAllCost = 0;
        // Sums the costs of levels 0 through the current one; for example, costs 100 and 150 at
        // index 1 give 250, which a coefficient of 0.5 turns into 125.
        for (int i=0; i < getCurrentLevelIndex()+1; i++)
        {
            weaponAllCost += levels[i].cost;
        }

        sellReward = Mathf.RoundToInt(weaponAllCost * Constants.TOWER_SELL_COEFFICIENT);
    }

    public int GetSellReward()
    {
        return sellReward;
    }
    #endregion



    #region Information
    public int getCurrentLevelIndex()
    {
        return levels.IndexOf(currentLevel);
    }

    public WeaponLevel getNextLevel()
    {
        int i = getCurrentLevelIndex();
        if (i < levels.Count - 1)
        {
            return levels[i + 1];
        }

        return null;
    }


    /// <summary>
    /// Does nothing at the last level; otherwise it goes through the setter, so the skin, range and
    /// reward refresh.
    /// </summary>
    public void increaseLevel()
    {
        int i = getCurrentLevelIndex();
        if (i < levels.Count - 1)
        {
            CurrentLevel = levels[i + 1];
        }
    }
    #endregion



    
}
