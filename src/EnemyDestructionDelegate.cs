using UnityEngine;

/// <summary>
/// Tells whoever listens (the towers that hold the enemy in range) that the enemy is destroyed.
/// </summary>
public class EnemyDestructionDelegate : MonoBehaviour {

	public delegate void OnEnemyDestroyed(GameObject enemy);

	public OnEnemyDestroyed enemyDelegate;

	private void OnDestroy() {
		if (enemyDelegate != null) {
			enemyDelegate(gameObject);
		}
	}
}
