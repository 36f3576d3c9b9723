/*
 * Level-select button. It colors itself from the saved levels list (green for passed, yellow for
 * in progress), shows the stars earned, and turns non-interactive when its level id is absent from
 * that list. Selecting it checks it and unchecks the button the list manager had recorded, which
 * keeps a single selection; the checked state is drawn as an enabled Outline.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButtonBehavior : CheckableButton {
    public int levelId;

    private LevelsListManager listManager;

    private void Start() {
        listManager = GameObject.FindGameObjectWithTag("LevelsListManager").GetComponent<LevelsListManager>();
        LevelItem[] levels = SaveLoader.LoadLevelsList().levels;
        Button button = GetComponent<Button>();
        bool isFound = false;
        foreach (LevelItem level in levels) {
            if (level.levelId == levelId) {
                isFound = true;
                if (level.status == LevelStatus.PASSED) {
                    button.image.color = Color.green;
                } else if (level.status == LevelStatus.IN_PROGRESS) {
                    button.image.color = Color.yellow;
                }
                // Stars are passed on for any status; the star group itself ignores zero.
                ShowStarsIfNeeded(level.stars);
            }
        }
        // A level with no saved entry cannot be selected.
        if (!isFound) {
            button.interactable = false;
        }
    }

    private void ShowStarsIfNeeded(int stars) {
        StarsGroupBehavior starsAchievement = transform.GetChild(0).gameObject.GetComponent<StarsGroupBehavior>();
        starsAchievement.ShowStarsIfNeeded(listManager, stars);
    }

    public void OnSelectLevel() {
        if (!IsChecked) {
            Check();
            ChangeSelectedLevelButton();
        }
    }

    private void ChangeSelectedLevelButton() {
        LevelButtonBehavior selectedLevelButton = listManager.SelectedLevelButton;
        if (selectedLevelButton != null) {
            selectedLevelButton.UnCheck();
        }
        listManager.SelectedLevelButton = this;
    }

    protected override void UpdateCheckedState() {
        GetComponent<Outline>().enabled = IsChecked;
    }
}
