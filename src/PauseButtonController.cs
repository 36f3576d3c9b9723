/*
 * Flips its checked state and sets both the paused and the manually paused flags of the time
 * manager to that state.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class PauseButtonController : CheckableButton {

	public void PauseUnpauseGame() {
		SwitchCheckedState ();
		var timeManager = GameObject.FindGameObjectWithTag("GameController").GetComponent<TimeManager> ();
		timeManager.IsPaused = IsChecked;
		timeManager.IsPausedManually = IsChecked;
	}

}
