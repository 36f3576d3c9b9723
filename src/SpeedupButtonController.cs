/*
 * Flips its checked state and sets the time manager's speed-up flag to that state.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class SpeedupButtonController : CheckableButton {

	public void SpeedUpGame() {
		SwitchCheckedState();

		var timeManager = GameObject.FindGameObjectWithTag("GameController").GetComponent<TimeManager> ();
		timeManager.IsSpeedUp = IsChecked;
	}

}
