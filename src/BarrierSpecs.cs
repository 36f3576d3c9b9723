using UnityEngine;

// BARRIER-SPECIFIC PROPERTIES
// AFFECT ON ALL LEVELS OF WEAPONS

public class BarrierSpecs : WeaponSpecs 
{
	//DEFINES WHICH SKIN ASSIGNED TO BARRIER TO BUILD
	public GameObject skin;

	//PRICE TO PLACE BARRIER BY GIVEN SKILL TYPE
	public int cost;

	// * HARM AFFECTING ON ENEMIES (IF SHOOTING BARRIER)
	//HARM VALUE ON ENEMY
	public int damage;

	// * BARRIER-SPECIFIC HARM FUNCTIONAL
	//IF ACTION IS HARM (ICE BARRIER) THIS VALUE AFFECTS HARM: SPEED = SPEED*(1-HARM*LEVEL)
	public float harmActionCoefficient;

	//IF ACTION IS DAMAGE OR OTHER
	public float harmDuration;
	/// <summary>
	/// Not read by the barrier behaviours here.
	/// </summary>
	public float viewRange;
	
	/// <summary>
	/// Marks the prefab as a barrier for placement and restore.
	/// </summary>
	public override WeaponType WeaponType() {
		return global::WeaponType.BARRIER;
	} 
}
