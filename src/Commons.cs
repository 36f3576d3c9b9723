using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Helpers shared by the scripts: unit kinds by tag, children, rotations and timed switches.
/// </summary>
public static class Commons {

	public static void StayAwake() {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public static bool isTowerUnit(GameObject unit) {
		return unit != null && unit.CompareTag(Constants.TAG_TOWER);
	}

	public static bool isBarrierUnit(GameObject unit) {
		return unit != null && unit.CompareTag(Constants.TAG_BARRIER);
	}

	public static bool isWeaponUnit(GameObject unit) {
		return isTowerUnit(unit) || isBarrierUnit(unit);
	}

	public static bool isPlacementSpotUnit(GameObject unit) {
		return unit != null && (unit.CompareTag(Constants.TAG_TOWER_SPOT) || unit.CompareTag(Constants.TAG_BARRIER_SPOT));
	}

	/// <summary>
	/// Runs the action on each direct child, in order.
	/// </summary>
	public static void IterateChildren(GameObject parent, Action<GameObject> action) {
		for (int i = 0; i < parent.transform.childCount; i++) {
			action(parent.transform.GetChild(i).gameObject);
		}
	}

	public static Quaternion RandomRotation2D() {
		return Quaternion.Euler(0, 0, UnityEngine.Random.Range(0f, 360f));
	}

	/// <summary>
	/// The direct child with that tag, found even when it is inactive; null when none has it.
	/// </summary>
	public static Transform FindChildWithTag(GameObject parent, string tag) {
		for (int i = 0; i < parent.transform.childCount; i++) {
			Transform child = parent.transform.GetChild(i);
			if (child.gameObject.CompareTag(tag)) {
				return child;
			}
		}
		return null;
	}

	/// <summary>
	/// Deactivates the object after that many seconds of game time.
	/// </summary>
	public static void DisableInSeconds(MonoBehaviour owner, GameObject target, float seconds) {
		owner.StartCoroutine(DisableLater(target, seconds));
	}

	private static IEnumerator DisableLater(GameObject target, float seconds) {
		yield return new WaitForSeconds(seconds);
		target.SetActive(false);
	}
}
