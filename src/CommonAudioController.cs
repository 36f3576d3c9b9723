using System.Collections;
using UnityEngine;

/// <summary>
/// Fades a looping source in and out as a coroutine of its owner.
/// </summary>
public static class CommonAudioController {

	/// <summary>
	/// Starts the source and raises it to the volume over the seconds given; with
	/// honourSoundSwitch nothing plays while sounds are off.
	/// </summary>
	public static void FadeIn(MonoBehaviour owner, AudioSource source, float seconds, float volume, bool honourSoundSwitch) {
		if (honourSoundSwitch && !MusicSingleton.GetInstance().HasSound) {
			return;
		}
		source.volume = 0;
		source.Play();
		owner.StartCoroutine(Fade(source, seconds, 0, volume, false));
	}

	/// <summary>
	/// Lowers the source to silence over the seconds given, then stops it.
	/// </summary>
	public static void FadeOut(MonoBehaviour owner, AudioSource source, float seconds) {
		owner.StartCoroutine(Fade(source, seconds, source.volume, 0, true));
	}

	private static IEnumerator Fade(AudioSource source, float seconds, float from, float to, bool stopAtEnd) {
		float startTime = Time.time;
		while (Time.time - startTime < seconds) {
			source.volume = from + (to - from) * (Time.time - startTime) / seconds;
			yield return null;
		}
		source.volume = to;
		if (stopAtEnd) {
			source.Stop();
		}
	}
}
