using UnityEngine;
using UnityEngine.UI;

/**
 * this script manage every call of the game manager in order to check if someone unit exists
 * or not and does other operations through the game manager.
 **/
public class UpgradeButtonController : MonoBehaviour {

	GameManager manager;
	
	void Awake()
	{
		manager = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
		updateEnabledState();
	}
	
	// Update is called once per frame
	void Update () 
	{
		updateEnabledState();
	}

	public void UpgradeWeapon()
	{
		GameObject selectedWeapon = manager.SelectedUnit;
		
		bool isTowerSelected = selectedWeapon != null && Commons.isTowerUnit(selectedWeapon);
		if (isTowerSelected && canBeUpgraded(selectedWeapon)) {
			selectedWeapon.GetComponent<WeaponData>().increaseLevel();
			// Read after increaseLevel, so CurrentLevel is the level just reached, whose cost
			// canBeUpgraded checked as the next level.
			manager.PayMoney(selectedWeapon.GetComponent<WeaponData>().CurrentLevel.cost);
		}
	}
	
	public bool canBeUpgraded(GameObject selectedWeapon) 
	{
		WeaponLevel level = selectedWeapon.GetComponent<WeaponData>().getNextLevel();
		if(level != null && manager.IsEnoughMoney(level.cost)) {
			return true;
		}
		
		return false;
	}

	private void UpdateText(GameObject selectedWeapon) 
	{
		WeaponLevel level = selectedWeapon.GetComponent<WeaponData>().getNextLevel();
		int weaponActLevel = selectedWeapon.GetComponent<WeaponData>().getCurrentLevelIndex()+1;
		
		// Child 0 must hold the price Text and child 1 the level Text.
		Text cost = transform.GetChild(0).gameObject.GetComponent<Text>();
		Text level_text = transform.GetChild(1).gameObject.GetComponent<Text>();

		if (level != null)
		{
			cost.text = "$" + level.cost;
		}
		else
		{
			cost.text = Constants.TEXT_MAX;
		}
		
		// 1-based: index 1 gives 2 and shows "3"; from 4 on the label is hidden.
		if (weaponActLevel < Constants.TOWERS_LEVELS_COUNT){
			level_text.enabled = true;
			level_text.text = (weaponActLevel + 1) + "";
		}else{
			level_text.enabled = false;
		}
	}
	
	//Updates the enabled state and text of the object depending 
	//if the selected tower can be upgraded
	public void updateEnabledState() 
	{
		if (Commons.isTowerUnit(manager.SelectedUnit)) {
			gameObject.SetActive(true);
			gameObject.GetComponent<Button>().interactable = canBeUpgraded(manager.SelectedUnit);
			UpdateText(manager.SelectedUnit);
		} else {
			// While inactive, Update stops, so only an outside call to updateEnabledState
			// reactivates it.
			gameObject.SetActive(false);
		}
	}
}
