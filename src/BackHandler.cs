/*
 * Each frame in which Escape goes down, this calls the overridable HandleBackPressed, unless Lock
 * was called and Unlock has not been called since.
 */
using UnityEngine;

public abstract class BackHandler : MonoBehaviour {

	private bool isLocked;

	private void Update() {
		if (Input.GetKeyDown (KeyCode.Escape) && ! IsLocked) {
			HandleBackPressed ();
		}
	}

	protected virtual void HandleBackPressed() {}

	public void Lock() {
		isLocked = true;
	}

	public void Unlock() {
		isLocked = false;
	}

	public bool IsLocked {
		get { return isLocked; }
	}
}
