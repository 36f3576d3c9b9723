/*
 * On top of the base show or hide, this refreshes the upgrade and sell buttons, found by child
 * name, whenever the selection is a weapon unit, so their state follows the new selection.
 */
using UnityEngine;

public class ManagePanelController : ChildActionPanelController {
	public override void UpdatePanel(ActionPanelType currentType, GameObject selectedUnit) {
		base.UpdatePanel (currentType, selectedUnit);
		if (selectedUnit != null && Commons.isWeaponUnit(selectedUnit)) {
			var upgradeButtonController = transform.Find ("UpgradeButton").GetComponent<UpgradeButtonController> ();
			var sellButtonController = transform.Find ("SellButton").GetComponent<SellButtonController> ();
			upgradeButtonController.updateEnabledState ();
			sellButtonController.updateEnabledState ();
		}
	}
}
