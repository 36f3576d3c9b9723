/*
 * Holds prefab references set in the inspector: the enemy prefabs and three effect prefabs.
 */
using UnityEngine;

public class PrefabsHolder : MonoBehaviour {
    public GameObject[] enemies;

    public GameObject splashPrefab;
    public GameObject smokePrefab;
    public GameObject rifleSmokePrefab;
}
