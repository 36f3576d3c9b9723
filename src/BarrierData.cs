/*
 * Empty component: its Awake does nothing and it holds no fields.
 */
using UnityEngine;

public class BarrierData : MonoBehaviour {
	void Awake() { }
}
