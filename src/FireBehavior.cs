using UnityEngine;

//BEHAVIOUR OF FIRE-BARRIER

public class FireBehavior : MonoBehaviour {

	public GameObject barrierSpotPlacementPrefab;
	
	private int enemiesCatched = 0;
	public int enemiesLimit = 30;

	/// <summary>
	/// Hands the whole BarrierSpecs to the enemy so it reads damage, coefficient and duration
	/// itself.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D other){
		//REACT ONLY ON ENEMIES
		if (other.gameObject.CompareTag ("Enemy")) {
			other.gameObject.GetComponent<GotHitBehaviour>()
				.HandleBurningHarm(GetComponent<BarrierSpecs> ());
			// After enemiesLimit burning enemies, the barrier turns back into an empty spot.
			enemiesCatched++;
			// REMOVING EMPTY FIELD WHEN TOO MUCH ENEMIES JUMPED INTO IT
			if (enemiesCatched == enemiesLimit) {
				Vector3 position = this.transform.position;
				Destroy (gameObject);	//DESTROY BARRIER		
				// Spots are placed at z = 0.
				position.z = Heights.SPOT_BARRIER;
				//REPLACING DESTROYED BARRIER WITH PLACEMENT SPOT
				Instantiate (barrierSpotPlacementPrefab, position, Quaternion.identity);
			}
		}
	}
}
