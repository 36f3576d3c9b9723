/*
 * Drives the in-level HUD for GameManager: it writes money, health and wave labels, and opens the
 * action panel for a selected unit. It shows a reward toast that hides after four seconds and a
 * countdown toast between waves. It fills the per-herd info slots and resets or advances the wave
 * progress bar. Start hides the end dialogs and unlocks the BackHandler, and OnLevelComplete or
 * OnWasted show a dialog and lock it again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameGUIController : MonoBehaviour
{
    public GameObject actionPanel;

    public GameObject levelCompleteDialog;
    public GameObject wastedDialog;
    public GameObject waveLabel;
    public Text moneyLabel;
    public Text healthLabel;
    public GameObject openCloseButton;

    public GameObject[] herdsInfoArray;

    public GameObject toast;
    public GameObject waveRewardNotifier;

    public GameObject waveProgress;

    /// <summary>
    /// Countdown state shared with UpdateWaveTimer, which puts it back to the full interval once
    /// the toast hides.
    /// </summary>
    int waveTimer = Constants.TIME_BETWEEN_WAVES;
    /// <summary>
    /// Handle to the pending hide coroutine, kept so a newer reward notification can cancel it.
    /// </summary>
    Coroutine hideReward;


    private void Start()
    {
        levelCompleteDialog.gameObject.SetActive(false);
        wastedDialog.gameObject.SetActive(false);

        GetComponent<BackHandler>().Unlock();
    }

    void Update()
    {
    }

    public void UpdateMoney(int money)
    {
        moneyLabel.GetComponent<Text>().text = money.ToString();
    }

    public void UpdateActionPanel(GameObject selectedUnit)
    {
        actionPanel.GetComponent<GeneralActionPanelController>().UpdateActionPanel(selectedUnit);
        ShowHiddenPanels();
    }

    /// <summary>
    /// Opens the panels only when they are closed, since TogglePanels would otherwise close them.
    /// </summary>
    private void ShowHiddenPanels()
    {
        OpenClosePanelsButton panelController = openCloseButton.GetComponent<OpenClosePanelsButton>();
        if (!panelController.IsShowing)
        {
            panelController.TogglePanels();
        }
    }

    public void UpdateHealth(int health)
    {
        this.healthLabel.text = health.ToString();
    }

    public void UpdateWaveInfo(int wave, int wavesCount)
    {
        // Empties the TextI18N key so this label holds a plain counter; the wave index is
        // zero-based, so wave 0 of 5 shows as 1 / 5.
        Text text = waveLabel.transform.GetChild(0).GetComponent<Text>();
        text.GetComponent<TextI18N>().stringResKey = String.Empty;
        text.text = (wave + 1) + " / " + wavesCount;
    }

    public void ShowRewardNotification(int reward)
    {
        waveRewardNotifier.SetActive(true);
        Text rewardText = waveRewardNotifier.transform.GetChild(0).GetComponent<Text>();
        rewardText.text = "+"+reward+"$";
        // A later notification stops the earlier hide, so it shows for its own four seconds.
        if (hideReward != null)
        {
            StopCoroutine(hideReward);
        }
        hideReward = StartCoroutine(HideInSeconds());
    }

    public void ShowTimeBeforeNextWave()
    {
        toast.SetActive(true);

        string key = "next_wave_in";
        Text toastText = toast.transform.GetChild(0).GetComponent<Text>();
        toastText.GetComponent<TextI18N>().stringResKey = key;
        string text = GeneralGameManager.GetInstance().String(key);
        StartCoroutine(UpdateWaveTimer(toastText,text));
    }

    /// <summary>
    /// The text changes only after the first one-second wait; with an interval of 3 it then shows
    /// 3, 2, 1, 0 over four seconds, and the loop ends when the timer reaches -1.
    /// </summary>
    IEnumerator UpdateWaveTimer(Text toastText, String text)
    {
        while (waveTimer > -1)
        {
            yield return new WaitForSeconds(1);
            waveTimer--;
            toastText.text = text + " " + (waveTimer+1);
        }

        if (waveTimer <= -1)
        {
            // Restores the full interval before the next countdown and hides the toast.
            waveTimer = Constants.TIME_BETWEEN_WAVES;
            toast.SetActive(false);
        }
    }

    IEnumerator HideInSeconds()
    {
        yield return new WaitForSeconds(4);
        waveRewardNotifier.SetActive(false);
    }

    public void OnLevelComplete()
    {
        levelCompleteDialog.gameObject.SetActive(true);
        GetComponent<BackHandler>().Lock();
    }

    public void OnWasted()
    {
        wastedDialog.gameObject.SetActive(true);
        GetComponent<BackHandler>().Lock();
    }

    public void HideHerdsInfo()
    {
        for (int i = 0; i < herdsInfoArray.Length; i++)
		{
            herdsInfoArray[i].SetActive(false);
        }
    }

    /// <summary>
    /// Shows one slot per herd type up to the number of slots, leaving extra slots as they were;
    /// info.spriteRenderers must have an entry for each shown count.
    /// </summary>
    public void UpdateHerdsInfo(HerdCountInfo info)
    {
        int capacity = herdsInfoArray.Length;
        int herdsCount = info.counts.Length;
        int totalCount = 0;
        foreach (int count in info.counts)
        {
            totalCount += count;
        }
        // Progress is reset to the total of every herd, including ones without a slot; for counts
        // 5, 2 and 4 it resets to 11.
        waveProgress.GetComponent<WaveProgress>().ResetProgressForNextWave(totalCount);

        int goThrough = 0;
        if (herdsCount > capacity)
        {
            print("Too many herd types for the wave");
            goThrough = capacity;
        }else
        {
            goThrough = herdsCount;
        }
       
        for (int i = 0; i < goThrough; i++)
        {
            herdsInfoArray[i].SetActive(true);
            herdsInfoArray[i].GetComponent<WaveHerdInfo>().SetInformation(info.spriteRenderers[i], info.counts[i]);
        }
    }

    /// <summary>
    /// GameManager calls this both when an enemy is defeated and when one reaches the base, so
    /// progress counts both outcomes.
    /// </summary>
    public void OnEnemyDestroyed()
    {
        waveProgress.GetComponent<WaveProgress>().UpdateProgress();
    }
}
