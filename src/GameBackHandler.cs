/*
 * Escape closes the innermost open in-game panel first: options, then the reset approval dialog,
 * then help, and otherwise it toggles the game menu. Each toggle flips both a panel through
 * TogglePanel and a matching flag, so the flags match the panels only while all panels start
 * closed. Opening the game menu or the first-launch tutorial goes through the pausing toggle and
 * also flips the manager's drag-and-zoom block, so closing it must go through the same path to
 * undo both.
 */
using UnityEngine;

public class GameBackHandler : BackHandler {

	public GameObject menuPanel;
	public GameObject gameMenu;
	public GameObject gameOptionsMenu;
	public GameObject resetLevelApproveDialog;
	public GameObject helpDialog;

	private TogglePanel toggler;
	private bool isInOptionsMenu;
	private bool isInGameMenu;
	private bool isInApproveDialog;
	private bool isInHelpDialog;

	private GameManager gameManager;

	private void Start() {
		gameManager = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameManager> ();
		toggler = GetComponent<TogglePanel>();
		// toggler is fetched on the line above because ShowTutorial uses it.
		if (GeneralGameManager.GetInstance().IsFirstLounch) {
			ShowTutorial ();
		}
	}

	protected override void HandleBackPressed() {
		if (isInOptionsMenu) {
			toggleOptionsMenu ();
		} else if (isInApproveDialog) {
			toggleApproveDialog ();
		} else if (isInHelpDialog) {
			toggleGameHelp ();
		} else {
			toggleGameMenu ();
		}
	}

	/// <summary>
	/// Toggles the game menu and the options panel together, so when one of them is open the call
	/// swaps them.
	/// </summary>
	public void toggleOptionsMenu() {
		toggler.togglePanel (gameMenu);
		toggler.togglePanel (gameOptionsMenu);
		isInOptionsMenu = !isInOptionsMenu;
		isInGameMenu = !isInGameMenu;
	}

    public void toggleGameMenu() {
        toggler.togglePanelWithPausing(menuPanel);
        isInGameMenu = !isInGameMenu;
		gameManager.IsDragAndZoomBlocked = !gameManager.IsDragAndZoomBlocked;
	}

	public void toggleApproveDialog() {
		toggler.togglePanel(resetLevelApproveDialog);
		isInApproveDialog = !isInApproveDialog;
		isInGameMenu = !isInGameMenu;
	}

	public void toggleGameHelp() {
        // On first launch the help dialog is the tutorial opened with pausing, so closing it
        // undoes that toggle and records that the first launch is over, both in the saved general
        // info and in the global manager.
        if (GeneralGameManager.GetInstance().IsFirstLounch) {
            HideTutorial ();
            var info = SaveLoader.LoadGeneralInfo();
            info.isFirstLounch = false;
            GeneralGameManager.GetInstance().IsFirstLounch = false;
            SaveLoader.SaveGeneralInfo(info);
        }
        else {
            // Outside the tutorial, help is reached from the menu panel, so the two toggle
            // together.
            toggler.togglePanel(menuPanel);
            toggler.togglePanel(helpDialog);
            isInHelpDialog = !isInHelpDialog;
            isInGameMenu = !isInGameMenu;
        }
	}

	private void ShowTutorial() {
		toggler.togglePanelWithPausing(helpDialog);
		isInHelpDialog = !isInHelpDialog;
		gameManager.IsDragAndZoomBlocked = !gameManager.IsDragAndZoomBlocked;
	}

	private void HideTutorial() {
        toggler.togglePanelWithPausing(helpDialog);
        isInHelpDialog = !isInHelpDialog;
		gameManager.IsDragAndZoomBlocked = !gameManager.IsDragAndZoomBlocked;
	}
}
