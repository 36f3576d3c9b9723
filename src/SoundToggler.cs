/*
 * Binds a UI toggle to the tagged audio manager's sound-effects setting: the toggle starts from
 * HasSound, and ToggleSoundEffects passes its current state back.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundToggler : MonoBehaviour {

	private MusicSingleton soundsController;
	private Toggle toggle;

	private void Awake() {
		soundsController = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<MusicSingleton>();
		toggle = gameObject.GetComponent<Toggle>();
		toggle.isOn = soundsController.HasSound;
	}

	public void ToggleSoundEffects() {
		soundsController.OnToggleSound(toggle.isOn);
	}
}
