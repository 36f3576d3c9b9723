/*
 * Hands each entering enemy the barrier specs' harm duration and coefficient through its
 * GotHitBehaviour and MoveEnemy. After enemiesLimit catches, the barrier replaces itself with an
 * empty barrier spot.
 */
using UnityEngine;

public class DitchBehavior : MonoBehaviour
{
	public GameObject barrierSpotPlacementPrefab;
	
	private int enemiesCatched = 0;
	public int enemiesLimit = 10;

	private void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.CompareTag("Enemy")) {
			float freezValue = GetComponent<BarrierSpecs>().harmActionCoefficient;    
			float freezeDuration = GetComponent<BarrierSpecs>().harmDuration;
			other.gameObject.GetComponentInParent<GotHitBehaviour>().OnSteppedIntoResin(freezeDuration);
			other.gameObject.GetComponentInParent<MoveEnemy>().onFreezed(freezValue,freezeDuration);
			enemiesCatched++;
			// REMOVING EMPTY FIELD WHEN TOO MUCH ENEMIES JUMPED INTO IT
			if (enemiesCatched == enemiesLimit) {
				Vector3 position = this.transform.position;
				Destroy(gameObject);		//DESTROY BARRIER		
				position.z = Heights.SPOT_BARRIER;
				Instantiate(barrierSpotPlacementPrefab,position,Quaternion.identity);
			}
		}
	}
}
