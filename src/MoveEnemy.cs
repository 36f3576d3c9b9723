using UnityEngine;

/// <summary>
/// Walks the road's waypoints to the base at its speed times the freeze level; at the base it costs
/// the player one health.
/// </summary>
public class MoveEnemy : MonoBehaviour {
	public float speed = 1;

	[HideInInspector]
	public GameObject road;

	private int lastWaypoint;
	private float freezeLevel = 1;
	private float freezeEndTime;
	private GameManager manager;

	private void Start() {
		manager = GameObject.FindGameObjectWithTag(Constants.TAG_GAME_CONTROLLER).GetComponent<GameManager>();
	}

	private void Update() {
		if (freezeLevel != 1 && Time.time >= freezeEndTime) {
			freezeLevel = 1;
		}
		Vector3 next = Waypoint(lastWaypoint + 1);
		transform.position = Vector3.MoveTowards(transform.position, next, speed * freezeLevel * Time.deltaTime);
		if (transform.position == next) {
			lastWaypoint++;
			if (lastWaypoint == road.transform.childCount - 1) {
				manager.OnEnemyOnBase();
				Destroy(gameObject);
			}
		}
	}

	// The waypoint in the enemy's own plane.
	private Vector3 Waypoint(int index) {
		Vector3 position = road.transform.GetChild(index).position;
		position.z = transform.position.z;
		return position;
	}

	/// <summary>
	/// Length of the path left to the base.
	/// </summary>
	public float distanceToGoal() {
		float distance = Vector3.Distance(transform.position, Waypoint(lastWaypoint + 1));
		for (int i = lastWaypoint + 1; i < road.transform.childCount - 1; i++) {
			distance += Vector3.Distance(Waypoint(i), Waypoint(i + 1));
		}
		return distance;
	}

	/// <summary>
	/// Slows the enemy to value times its speed for duration seconds.
	/// </summary>
	public void onFreezed(float value, float duration) {
		freezeLevel = value;
		freezeEndTime = Time.time + duration;
	}

	/// <summary>
	/// Current speed factor: 1 when not slowed.
	/// </summary>
	public float getFreezeLevel() {
		return freezeLevel;
	}
}
