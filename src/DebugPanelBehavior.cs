/*
 * Debug buttons change the tagged game manager directly: they add or remove money in fixed steps,
 * raise health, set the power-up coefficient, turn on super speed and hide the panel.
 */
using UnityEngine;

public class DebugPanelBehavior : MonoBehaviour {

	public GameObject debugPanel;

	private GameManager manager;

	private void Start() {
		manager = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameManager> ();
	}

	private void Update() {
		
	}

	public void IncreaseMoney() {
		manager.EarnMoney (50);
	}

	public void IncreaseMoneyBig() {
		manager.EarnMoney (500);
	}

	public void DecreaseMoney() {
		manager.PayMoney (50);
	}

	public void IncreaseHealth() {
		manager.Health++;
	}

	public void IncreaseHealthBig() {
		manager.Health += 10;
	}

	public void PowerUp() {
		// This assigns rather than multiplies, so pressing it twice still leaves 10.
		manager.powerUpCoefficient = 10;
	}

	public void PowerUpUp() {
		manager.powerUpCoefficient = 20;
	}

	public void megaSpeedUp() {
		var timeManager = manager.GetComponent<TimeManager> ();
		timeManager.IsSuperSpeedUp = true;
	}

	public void HideDebugPanel() {
		debugPanel.SetActive (false);
	}
}
