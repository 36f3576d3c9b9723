/*
 * Flips a panel's active state; the pausing variant also pauses time while the panel is open,
 * unless no TimeManager was found on the GameController-tagged object or the player paused
 * manually.
 */
using UnityEngine;

public class TogglePanel : MonoBehaviour {

    TimeManager timeManager;

    void Awake()
    {
        GameObject gameManager = GameObject.FindGameObjectWithTag("GameController");
        if (gameManager != null)
        {
            timeManager = gameManager.GetComponent<TimeManager>();
        }
    }

    public void togglePanel(GameObject panel)
    {
        panel.SetActive(!panel.activeSelf);
    }

    public void togglePanelWithPausing(GameObject panel)
    {
        togglePanel(panel);
        if(timeManager != null && ! timeManager.IsPausedManually)
        {
            timeManager.IsPaused = panel.activeSelf;
        }
    }
}
