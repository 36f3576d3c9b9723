/*
 * Places weapons either on the spot the game manager has selected or from saved level data,
 * finding each prefab by weapon class. A placement on a selected spot goes ahead only when the
 * spot's tag fits the prefab's weapon type, and the spot then destroys itself. Towers spawn with a
 * random 2D rotation, barriers unrotated.
 */
using UnityEngine;


public class WeaponSpawner : MonoBehaviour
{
    public GameObject[] weaponPrefabs;

    private GameManager manager;

    private void Awake()
    {
        // This component must sit on the same object as GameManager, which Awake reads.
        manager = gameObject.GetComponent<GameManager>();
    }

    public GameObject InstantiateBarrierOnSelectedSpot(WeaponClass weaponClass)
    {	
		GameObject barrierPrefab = GetWeaponPrefabByClass(weaponClass);
		GameObject selectedUnit = manager.SelectedUnit;
		GameObject instance = null;

		WeaponType barrierType = barrierPrefab.GetComponent<WeaponSpecs> ().WeaponType ();
    	// A barrier needs a BarrierSpot-tagged spot and a BARRIER prefab; otherwise nothing
    	// spawns, null is returned and the spot stays.
    	if (selectedUnit != null && isGoodPlaceForBarrier(barrierType)) {
    		Vector3 position = manager.SelectedUnit.transform.position;
    		// Barriers are placed at z -1, towers at z 0.
    		position.z = -1;
			instance = instantiateBarrier (barrierPrefab, position);
    		selectedUnit.GetComponent<PlacementSpotController> ().OnWeaponSetInThisSpot ();
    	}
    	return instance;
    }

	public GameObject InstantiateTowerOnSelectedSpot(WeaponClass weaponClass)
    {	
    	GameObject towerprefab = GetWeaponPrefabByClass(weaponClass);
    	GameObject selectedUnit = manager.SelectedUnit;
		GameObject instance = null;
    	WeaponType towerType = towerprefab.GetComponent<WeaponSpecs> ().WeaponType ();
    	if (selectedUnit != null && isGoodPlaceForTower(towerType)) {
    		Vector3 position = manager.SelectedUnit.transform.position;
    		position.z = 0;
			instance = instantiateTower(towerprefab,position);
    		selectedUnit.GetComponent<PlacementSpotController> ().OnWeaponSetInThisSpot ();
    	}
		return instance;
    }
    
	private bool isGoodPlaceForBarrier(WeaponType type){
		return (manager.SelectedUnit.CompareTag ("BarrierSpot") && type == WeaponType.BARRIER);
	}

	private bool isGoodPlaceForTower(WeaponType type){
		return (manager.SelectedUnit.CompareTag ("TowerSpot") && type == WeaponType.TOWER);
	}

    /// <summary>
    /// Restores saved weapons in array order; towers also get their saved level.
    /// </summary>
    public void PlaceWeaponsFromSavedData(LevelTowerData[] weaponsArray)
    {
		foreach (LevelTowerData data in weaponsArray) {
			placeSingleWeaponFromSavedData (data);
		}
    }

	private void placeSingleWeaponFromSavedData(LevelTowerData data){
		GameObject weaponPrefab = GetWeaponPrefabByClass (data.weaponClass);
		Vector3 position = data.position;
		GameObject instance = null;
		// Both kinds use the saved position unchanged, z included; entries of any other type are
		// skipped.
		if (data.weaponType == WeaponType.BARRIER) {
			FindAndDestroyPlacementSpot (position);
			instance = instantiateBarrier (weaponPrefab, position);
		}
		else if (data.weaponType == WeaponType.TOWER) {
			FindAndDestroyPlacementSpot (position);
			instance = instantiateTower (weaponPrefab, position);
			instance.GetComponent<WeaponData>().SetLevel (data.level);
    	}
    }

	private void FindAndDestroyPlacementSpot(Vector3 position){
		Vector3 origin = position;
		origin.z = Heights.WEAPON_SPAWN_RAY_ORIGIN;
		// The first collider the 2D raycast from this point reports is destroyed only when
		// Commons.isPlacementSpotUnit accepts it; anything else is left and its name printed.
		RaycastHit2D hit = Physics2D.Raycast(origin, Vector3.forward);
		if(hit.collider != null){
			GameObject hitUnit = hit.collider.gameObject;
			bool isPlacementSpot = Commons.isPlacementSpotUnit(hitUnit);
			if (isPlacementSpot) {
				Destroy (hitUnit);	
			}
			else { print ("---ERROR REMOVING SPOT, HIT: " + hitUnit.name); }
		}
	}

    public GameObject GetWeaponPrefabByClass(WeaponClass weaponClass) {
        foreach (GameObject prefab in weaponPrefabs)
        {
            // Returns the first prefab whose WeaponSpecs class matches, so with duplicate classes
            // the earlier array entry wins; no match logs a message and returns null.
            if (prefab.GetComponent<WeaponSpecs>().WeaponClass() == weaponClass)
            {
                return prefab;
            }
        }
        Debug.Log("---NO WEAPON PreFAB FOUND!---");
        return null;
    }

    private GameObject instantiateBarrier(GameObject prefab, Vector3 position)
    {
        return (GameObject)Instantiate(prefab, position, Quaternion.identity);
    }

    private GameObject instantiateTower(GameObject prefab, Vector3 position)
    {
        return (GameObject)Instantiate(prefab, position, Commons.RandomRotation2D() );
    }
	
}
