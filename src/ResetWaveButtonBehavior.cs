/*
 * Reloads the current scene and leaves all saves in place.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResetWaveButtonBehavior : MonoBehaviour {

	public void OnResetWave() {
		SceneLoader sceneLoader = GetComponent<SceneLoader> ();
		sceneLoader.JustLoadScene (sceneLoader.LoadedSceneId ());
	}
}
