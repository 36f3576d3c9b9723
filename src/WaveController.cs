using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the level's waves from its file, from the wave the game manager starts at, and tells the
/// manager when each wave waits, starts and ends, and when the level is complete.
/// </summary>
public class WaveController : MonoBehaviour {

	// Each road's children are its waypoints, from the spawn to the base.
	public GameObject[] roads;

	private GameManager manager;
	private PrefabsHolder prefabsHolder;

	private void Start() {
		manager = GetComponent<GameManager>();
		prefabsHolder = GetComponent<PrefabsHolder>();
		StartCoroutine(PlayWaves());
	}

	private IEnumerator PlayWaves() {
		// One frame later GameManager.Start has run, so a resumed game starts at its saved wave.
		yield return null;
		XmlLevel level = GeneralGameManager.GetInstance().GetResParser.GetWavesForLevel(manager.levelId);
		WaveSpawnController[] waves = level.ToWaveSpawnres();
		manager.WavesCount = waves.Length;
		while (manager.Wave < waves.Length) {
			manager.OnWaitingForNextWave();
			yield return new WaitForSeconds(Constants.TIME_BETWEEN_WAVES);
			if (manager.gameIsEnded) {
				yield break;
			}
			WaveSpawnController wave = waves[manager.Wave];
			manager.OnWaveStarted();
			manager.SetWaveHerdsCountInfo(wave.GetHerdCountInfo(prefabsHolder));
			wave.Spawn(this, prefabsHolder, roads);
			while (!wave.IsAllSpawned || GameObject.FindGameObjectsWithTag(Constants.TAG_ENEMY).Length > 0) {
				if (manager.gameIsEnded) {
					yield break;
				}
				yield return null;
			}
			manager.OnWaveComplete();
		}
		manager.OnLevelComplete();
	}
}
