using System.Collections;
using UnityEngine;

/// <summary>
/// The enemy's health: shots, blazes, explosions, shines and fire hurt it; at no health it pays its
/// reward once and is destroyed.
/// </summary>
public class GotHitBehaviour : MonoBehaviour {
	public float health = 100;
	public int reward = 10;
	public Color resinColor = new Color(0.5f, 0.35f, 0.1f, 1);

	private bool isEnteredTheLevel;
	private bool isDefeated;
	private float resinEndTime;
	private Color normalColor;
	private SpriteRenderer spriteRenderer;
	private GameManager manager;

	private void Start() {
		manager = GameObject.FindGameObjectWithTag(Constants.TAG_GAME_CONTROLLER).GetComponent<GameManager>();
		spriteRenderer = GetComponent<SpriteRenderer>();
		normalColor = spriteRenderer.color;
	}

	private void Update() {
		if (resinEndTime > 0 && Time.time >= resinEndTime) {
			resinEndTime = 0;
			spriteRenderer.color = normalColor;
		}
	}

	public bool IsEnteredTheLevel {
		get { return isEnteredTheLevel; }
	}

	private void OnTriggerEnter2D(Collider2D other) {
		if (other.CompareTag(Constants.TAG_LEVEL_ENTRANCE)) {
			isEnteredTheLevel = true;
		} else if (other.CompareTag(Constants.TAG_BULLET)) {
			BaseBulletBehaviour bullet = other.GetComponent<BaseBulletBehaviour>();
			// The laser blaze hurts while it stays, not once.
			if (bullet is LaserBlazeBehavior) {
				return;
			}
			BaseBulletSpecs specs = bullet.getBullet();
			TakeDamage(specs.damage * manager.powerUpCoefficient);
			if (specs.harm == BulletHarm.ICE) {
				GetComponent<MoveEnemy>().onFreezed(specs.harmActionCoefficient, specs.harmDuration);
			}
			bullet.OnHitEnemy();
		} else if (other.CompareTag(Constants.TAG_EXPLOSION)) {
			TakeDamage(other.GetComponent<ExplosionBehavior>().Damage());
		}
	}

	private void OnTriggerStay2D(Collider2D other) {
		BaseBulletBehaviour blaze = other.GetComponent<BaseBulletBehaviour>();
		if (other.CompareTag(Constants.TAG_BULLET) && blaze is LaserBlazeBehavior) {
			TakeDamage(blaze.getBullet().damage * manager.powerUpCoefficient * Time.deltaTime);
		} else if (other.CompareTag(Constants.TAG_SHINE)) {
			TakeDamage(other.GetComponent<ShineEnergySpecs>().damagePerFrame);
		}
	}

	/// <summary>
	/// Tints the enemy for duration seconds: it has stepped into the ditch.
	/// </summary>
	public void OnSteppedIntoResin(float duration) {
		resinEndTime = Time.time + duration;
		spriteRenderer.color = resinColor;
	}

	/// <summary>
	/// Burns the enemy for harmDuration seconds, damage times harmActionCoefficient each second.
	/// </summary>
	public void HandleBurningHarm(BarrierSpecs specs) {
		StartCoroutine(Burn(specs.damage * specs.harmActionCoefficient, specs.harmDuration));
	}

	private IEnumerator Burn(float damagePerSecond, float duration) {
		for (int second = 1; second <= duration; second++) {
			yield return new WaitForSeconds(1);
			TakeDamage(damagePerSecond);
		}
	}

	private void TakeDamage(float damage) {
		health -= damage;
		if (health <= 0 && !isDefeated) {
			isDefeated = true;
			manager.OnEnemyDefeated(reward);
			Destroy(gameObject);
		}
	}
}
