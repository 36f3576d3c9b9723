using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs one wave: every herd spawns its enemies at the start of its road, in parallel.
/// </summary>
public class WaveSpawnController {
	private readonly Herd[] herds;
	private int spawned;

	public WaveSpawnController(Herd[] herds) {
		this.herds = herds;
	}

	public bool IsAllSpawned {
		get { return spawned == TotalCount(); }
	}

	/// <summary>
	/// Starts every herd as a coroutine of the owner.
	/// </summary>
	public void Spawn(MonoBehaviour owner, PrefabsHolder prefabsHolder, GameObject[] roads) {
		spawned = 0;
		foreach (Herd herd in herds) {
			owner.StartCoroutine(SpawnHerd(herd, GetEnemyPrefab(prefabsHolder, herd.type), roads[herd.road]));
		}
	}

	private IEnumerator SpawnHerd(Herd herd, GameObject enemyPrefab, GameObject road) {
		yield return new WaitForSeconds(herd.delay);
		for (int i = 0; i < herd.count; i++) {
			if (i > 0) {
				yield return new WaitForSeconds(herd.interval);
			}
			Vector3 position = road.transform.GetChild(0).position;
			position.z = Heights.ENEMY_HEIGHT;
			GameObject enemy = (GameObject)Object.Instantiate(enemyPrefab, position, Quaternion.identity);
			enemy.GetComponent<MoveEnemy>().road = road;
			spawned++;
		}
	}

	/// <summary>
	/// One entry per enemy type of the wave, in order of first appearance, with its total count.
	/// </summary>
	public HerdCountInfo GetHerdCountInfo(PrefabsHolder prefabsHolder) {
		var types = new List<EnemyType>();
		var counts = new List<int>();
		foreach (Herd herd in herds) {
			int index = types.IndexOf(herd.type);
			if (index < 0) {
				types.Add(herd.type);
				counts.Add(herd.count);
			} else {
				counts[index] += herd.count;
			}
		}
		var spriteRenderers = new SpriteRenderer[types.Count];
		for (int i = 0; i < types.Count; i++) {
			spriteRenderers[i] = GetEnemyPrefab(prefabsHolder, types[i]).GetComponent<SpriteRenderer>();
		}
		return new HerdCountInfo(spriteRenderers, counts.ToArray());
	}

	private int TotalCount() {
		int total = 0;
		foreach (Herd herd in herds) {
			total += herd.count;
		}
		return total;
	}

	/// <summary>
	/// Enemy prefabs are named as their EnemyType.
	/// </summary>
	private static GameObject GetEnemyPrefab(PrefabsHolder prefabsHolder, EnemyType type) {
		foreach (GameObject prefab in prefabsHolder.enemies) {
			if (prefab.name == type.ToString()) {
				return prefab;
			}
		}
		Debug.LogError("No enemy prefab for " + type);
		return null;
	}
}
