/*
 * Spawns the explosion's sound unless muted or at the audio manager's explosion cap, then destroys
 * itself when the third child's animation ends.
 */
using UnityEngine;

public class ExplosionBehavior : MonoBehaviour
{
	private GameAudioManager audioManager;
	public GameObject soundPrefab;

	public int damage;

	//COEFFICIENT FOR DAMAGE REGULATION
	public float damageCoefficient = 0.5f;
	public float explosionDuration = 2f;

	private void Start()
	{
		audioManager = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<GameAudioManager>();
		if (MusicSingleton.GetInstance().HasSound && !audioManager.IsMaxExplosions()) {
			Instantiate(soundPrefab);
		}
		Destroy(gameObject, transform.GetChild(2).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length);
	}

	/// <summary>
	/// With damage 40 and the default coefficient 0.5, this returns 20.
	/// </summary>
	public float Damage(){ return damageCoefficient * damage; }
}
