/*
 * Plays a click through the SoundsHolder on the HudCanvas-tagged object each time the attached
 * Button is clicked, using that holder's menu click clip when no clip is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ButtonSoundController : MonoBehaviour {
    public AudioClip audioClip;
    public float volume = 0.05f;

    SoundsHolder soundsHolder;

    void Start()
    {
        soundsHolder = GameObject.FindGameObjectWithTag("HudCanvas").GetComponent<SoundsHolder>();
        if (audioClip == null)
        {
            audioClip = soundsHolder.menuButtonClick;
        }
        GetComponent<Button>().onClick.AddListener(() =>
        {
            soundsHolder.PlaySingleTime(audioClip, volume);
        });
    }
}
