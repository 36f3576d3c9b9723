/*
 * Loads scenes by build index through SceneManager, optionally running a save or restore step
 * first, and reports the active scene's build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
    public void JustLoadScene(int levelIndex)
    {
        SceneManager.LoadScene(levelIndex);
    }
    public void SaveGameAndLoadScene(int levelIndex)
    {
        // Saving comes first because LoadScene replaces the current scene.
        OnSaveGame();
        JustLoadScene(levelIndex);
    }

    public void RestoreSaveGameAndLoadScene(int levelIndex)
    {
        RestoreSaveGame();
        JustLoadScene(levelIndex);
    }

	public int LoadedSceneId()
	{
        return SceneManager.GetActiveScene().buildIndex;
	}

    private void RestoreSaveGame()
    {
      
    }

    private void OnSaveGame()
    {
        
    }
}
