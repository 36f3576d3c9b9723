/*
 * Holds a single damage-per-frame value and has no behaviour.
 */
using UnityEngine;

public class ShineEnergySpecs :MonoBehaviour {

	public float damagePerFrame;
	
}
