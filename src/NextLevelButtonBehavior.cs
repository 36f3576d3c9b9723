/*
 * Loads the scene whose index is the global selected level id plus one, so id 2 loads scene 3.
 */
using UnityEngine;

public class NextLevelButtonBehavior : MonoBehaviour {

	private GameManager manager;

	private void Start() {
		manager = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameManager> ();
	}

	public void OnNextLevel() {
		GetComponent<SceneLoader> ().JustLoadScene(GeneralGameManager.GetInstance().SelectedLevelId + 1);
	}
}
