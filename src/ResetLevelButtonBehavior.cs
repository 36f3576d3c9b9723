/*
 * Deletes the saved game for the game manager's level id, then reloads the current scene so the
 * level starts fresh.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResetLevelButtonBehavior : MonoBehaviour {

	public void OnResetLevel() {
		GameManager manager = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameManager> ();
		SaveLoader.DeleteSaveGameForLevel (manager.levelId);
		SceneLoader sceneLoader = GetComponent<SceneLoader> ();
		sceneLoader.JustLoadScene (sceneLoader.LoadedSceneId ());
	}
}
