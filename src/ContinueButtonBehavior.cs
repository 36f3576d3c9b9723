/*
 * The continue button is enabled only when the saved list records a last played level, which it
 * then preselects in the global manager. Pressing it loads the scene one index past that level id.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ContinueButtonBehavior : MonoBehaviour {

	private int lastLevelPlayed;

	private void Start() {
		lastLevelPlayed = SaveLoader.LoadLevelsList ().lastLevelPlayed;
		var isEnabled = lastLevelPlayed != SaveLoader.NO_LEVEL_PLAYED_BEFORE;
		if (isEnabled) {
			GeneralGameManager.GetInstance ().SelectedLevelId = lastLevelPlayed;
		}
		gameObject.GetComponent<Button> ().interactable = isEnabled;
	}

	public void OnContinuePlaying() {
		// Scene index is level id plus one, so last level 2 loads scene 3.
		GetComponent<SceneLoader> ().JustLoadScene (lastLevelPlayed + 1);
	}

}
