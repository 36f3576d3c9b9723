/*
 * Base button for buying weapons: subclasses supply spawning and cost. The cost label is set once
 * on Awake, and the button is re-enabled every frame only while the game manager reports the cost
 * as affordable. Placing checks affordability again, spawns, and pays and selects only when a
 * weapon comes back.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class WeaponButton : MonoBehaviour {
	public WeaponClass weaponClass;

	protected WeaponSpawner weaponSpawner;

	private GameManager manager;

	private void Awake() {
		var gameManagerController = GameObject.FindGameObjectWithTag ("GameController");
		manager = gameManagerController.GetComponent<GameManager> ();
		weaponSpawner = gameManagerController.GetComponent<WeaponSpawner>();
		UpdateEnabledState();
		UpdateCostText ();
	}

	private void UpdateCostText () {
		// The first child must hold the cost Text.
		var text = transform.GetChild (0).gameObject.GetComponent<Text> ();
		text.text = "$" + GetWeaponCost ();
	}
		
	private void Update() {
		UpdateEnabledState ();
	}

	private void UpdateEnabledState() {
		var button = gameObject.GetComponent<Button> ();
		button.interactable = CanPlaceWeapon ();
	}


	public void PlaceWeapon() {
		// Money is checked again here because it may have changed since the last frame's enable
		// update.
		if (CanPlaceWeapon ()) {
			GameObject newWeapon = InstantiateWeapon ();
			// Spawn happens before payment; only a placed weapon is paid for and selected.
			if (newWeapon != null) {
				manager.PayMoney(GetWeaponCost());
				manager.SelectedUnit = newWeapon;
			}
		}
	}


	protected virtual bool IsAppropriatePlace() {
		return true;
	}
	protected virtual GameObject InstantiateWeapon() {
		return null;
	}

	protected virtual int GetWeaponCost() { return 0; }

	private bool CanPlaceWeapon() {
		return manager.IsEnoughMoney (GetWeaponCost());
	}

}
