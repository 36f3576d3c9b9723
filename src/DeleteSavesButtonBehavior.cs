/*
 * Deletes the saved games for level ids 1 to 4, then the saved levels list and the user
 * preferences.
 */
using UnityEngine;

public class DeleteSavesButtonBehavior : MonoBehaviour {

	public void DeleteAllSaves() {
		SaveLoader.DeleteSaveGameForLevel (1);
		SaveLoader.DeleteSaveGameForLevel (2);
		SaveLoader.DeleteSaveGameForLevel (3);
		SaveLoader.DeleteSaveGameForLevel (4);
		SaveLoader.DeleteSavedLevelsList ();
		SaveLoader.DeleteUserPreferences ();
	}
}
