/*
 * Sell button that is shown, with the sell reward as its text, only while a tower is selected.
 * Selling puts a new tower spot at the tower's position, stops the tower's shooting, credits the
 * reward, destroys the tower and selects the new spot.
 */
using UnityEngine;
using UnityEngine.UI;

public class SellButtonController : MonoBehaviour {
	public GameObject towerSpotPlacementPrefab;

	private GameManager manager;

	private void Awake() {
		manager = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameManager> ();
		updateEnabledState ();
	}

	private void Update() {
		updateEnabledState ();
	}

	public void SellWeapon() {
		GameObject oldWeapon = manager.SelectedUnit;
		bool isTowerSelected = oldWeapon != null && Commons.isTowerUnit (oldWeapon);
		if (isTowerSelected) {
			Vector3 position = oldWeapon.transform.position;

			// Sets the tag on the prefab itself, so the clone made next is a TowerSpot that the
			// action panel recognizes.
			towerSpotPlacementPrefab.tag = "TowerSpot";
			GameObject newTowerPlacement = Instantiate (towerSpotPlacementPrefab, position, Quaternion.identity);
			var shooting = oldWeapon.GetComponentInChildren<BaseShooting> ();
			shooting.StopShooting ();
			
			var reward = oldWeapon.GetComponent<WeaponData> ().GetSellReward();
			manager.OnSellWeapon (reward);
			Destroy (oldWeapon);
			manager.SelectedUnit = newTowerPlacement;
		}
	}

	private void UpdateText (GameObject selectedWeapon) {
		var data = selectedWeapon.GetComponent<WeaponData> ();
		var text = transform.GetChild (0).gameObject.GetComponent<Text> ();
		text.text = "$" + data.GetSellReward();
	}

	public void updateEnabledState() {
		if (Commons.isTowerUnit (manager.SelectedUnit)) {
			gameObject.SetActive (true);
			UpdateText (manager.SelectedUnit);
		} else {
			// Once inactive, Update stops running, so showing the button again depends on outside
			// calls such as the one from the manage panel.
			gameObject.SetActive (false);
		}
		
	}
}
