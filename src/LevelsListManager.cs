/*
 * Holds the star sprites for level buttons and the currently selected level button; it has no
 * logic of its own.
 */
using UnityEngine;

public class LevelsListManager : MonoBehaviour {
    public Sprite star;
    public Sprite starDisabled;

    LevelButtonBehavior selectedLevelButton;

    public LevelButtonBehavior SelectedLevelButton
    {
        get { return selectedLevelButton; }
        set { selectedLevelButton = value; }
    }
}
