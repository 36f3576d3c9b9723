/*
 * Child panel that finds the tagged game manager on Awake and shows itself only while the current
 * panel type passed in equals its own type.
 */
using UnityEngine;

public abstract class ChildActionPanelController : MonoBehaviour {
	public ActionPanelType type;

	protected GameManager manager;

	private void Awake() {
		manager = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameManager> ();
	}

	public virtual void UpdatePanel(ActionPanelType currentType, GameObject selectedUnit) {
		gameObject.SetActive (currentType == type);
	}
}
