/*
 * Chooses the action panel type from the tag of the selected unit and hands the type and the unit
 * to each child panel controller, which shows itself when the type matches.
 */
using UnityEngine;

public class GeneralActionPanelController : MonoBehaviour {
	private ActionPanelType currentType;

	private void Start() {
		currentType = ActionPanelType.NOTHING;
	}

	public ActionPanelType CurrentType {
		get { return currentType; }
	}
		
	public void UpdateActionPanel(GameObject selectedUnit) {
		if (selectedUnit == null) {
			return;
		}
		// A tag matching none of these keeps the previous type, and that type is still pushed to
		// the children.
		if (selectedUnit.CompareTag("TowerSpot")) {
			currentType = ActionPanelType.TOWERS;
		} else if (selectedUnit.CompareTag("BarrierSpot")) {
			currentType = ActionPanelType.BARRIERS;
		} else if (selectedUnit.CompareTag("Tower") || selectedUnit.CompareTag("Barrier")) {
			currentType = ActionPanelType.MANAGER;
		}
		UpdateChildrenPanels (selectedUnit);
	}

	private void UpdateChildrenPanels(GameObject selectedUnit) {
		Commons.IterateChildren(gameObject, (child) => {
			child.GetComponent<ChildActionPanelController>().UpdatePanel(currentType, selectedUnit);
		});
	}
}
