using UnityEngine;


// ! SPOT DOES NOT HARM ENEMY THAT IS STANDING IF IT WAS PLACED. ONLY ON ENTER
// BEHAVIOR OF SPOT WITH EXPLOSIVES

public class MineBehavior : MonoBehaviour {

	public GameObject explosionPrefab;
	public GameObject barrierSpotPlacementPrefab;

	private bool exploded = false;

	/// <summary>
	/// The first entering enemy triggers one explosion and the mine turns back into an empty spot.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		// Destroy waits for the frame's end, so a second enemy of the same step is ignored here.
		if (other.gameObject.CompareTag ("Enemy") && !exploded) {
			exploded = true;
			//CREATING AND INSTANTIATING EXPLOSION
			Vector3 position = this.transform.position;
			// The explosion is drawn at z = -3.1, in front of barriers and towers.
			position.z = Heights.EXPLOSION_HEIGHT;
			Instantiate (explosionPrefab, position, Quaternion.identity);
			Destroy (gameObject); //DESTROYING MINE
			//REPLACE DESTROYE MINE WITH PLACEMENT SPOT
			position.z = Heights.SPOT_BARRIER;
			Instantiate (barrierSpotPlacementPrefab,position,Quaternion.identity);
		}
	}
}
