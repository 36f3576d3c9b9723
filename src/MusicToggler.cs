/*
 * Binds a UI toggle to the tagged audio manager's music setting: the toggle starts from HasMusic,
 * and ToggleMusic passes its current state back.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicToggler : MonoBehaviour {

    private MusicSingleton soundsController;
    private Toggle toggle;

    private void Awake() {
        soundsController = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<MusicSingleton>();
        toggle = gameObject.GetComponent<Toggle>();
		toggle.isOn = soundsController.HasMusic;
    }

    public void ToggleMusic() {
        soundsController.OnToggleMusic(toggle.isOn);
    }
}
