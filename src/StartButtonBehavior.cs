/*
 * The start button is enabled each frame only while the list manager holds a selected level
 * button, whose id it caches. Starting stores that id in the general game manager and loads scene
 * id plus one.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartButtonBehavior : MonoBehaviour {
    
    private LevelsListManager listManager;
    private int selectedLevelId;
    private Button button;

    private void Start() {
        listManager = GameObject.FindGameObjectWithTag("LevelsListManager").GetComponent<LevelsListManager>();
        button = GetComponent<Button>();
    }

    private void Update() {
        LevelButtonBehavior selectedLevelButton = listManager.SelectedLevelButton;
        if (selectedLevelButton != null) {
            button.interactable = true;
            // Cached here so that StartSelectedLevel uses the last id that was selected.
            selectedLevelId = selectedLevelButton.levelId;
        } else {
            button.interactable = false;
        }
    }


    public void StartSelectedLevel() {
        GeneralGameManager manager = 
            GameObject.FindGameObjectWithTag("GeneralGameController").GetComponent<GeneralGameManager>();
        manager.SelectedLevelId = selectedLevelId;
        GetComponent<SceneLoader> ().JustLoadScene(selectedLevelId + 1);
    }
}
