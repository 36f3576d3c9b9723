/*
 * Drives a tower's turret: it keeps the enemies inside its trigger, picks the one nearest its
 * goal, turns the parent toward it and spawns bullets at the current level's fire rate. Enemies
 * join the list on trigger enter and leave on exit or through their destruction delegate. Each
 * frame either shoots or calls StopShooting; subclasses override the sound, spark and
 * target-filter hooks or Shoot itself.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class BaseShooting : MonoBehaviour
{
    public bool isRotating = true;

    //ENEMIES CATCHED BY TOWER
    [HideInInspector]
    public List<GameObject> enemiesInRange;

    [HideInInspector]
    public AudioSource audioSource;

    protected GameAudioManager audioManager;

    /* delay between nearest bullets shots sound */
    public float shotSoundDelay = 0.1f;

    private float lastShotTime;
    private WeaponData weaponData;
    private Quaternion newRotation;

    private void Start()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<GameAudioManager>();
        enemiesInRange = new List<GameObject>();
        lastShotTime = Time.time;
        // Level data lives on the parent, so this component must sit on a child of the weapon;
        // Shoot reads CurrentLevel on every shot.
        weaponData = this.gameObject.transform.parent.gameObject.GetComponent<WeaponData>();
        audioSource = gameObject.GetComponent<AudioSource>();
    }


    private void Update()
    {

        GameObject target = chooseTarget();
        // If the chosen enemy has not yet entered the level, the tower stops shooting this frame
        // even when other enemies in range have entered.
        bool hasTarget = target != null && target.GetComponent<GotHitBehaviour>().IsEnteredTheLevel;

        if (hasTarget)
        {
            Shoot(target);
            if (isRotating) rotateInEnemyDirection(target);
        }
        else
        {
            StopShooting();
        }
    }

    /// <summary>
    /// Returns the enemy with the smallest remaining distance to goal among those the subclass
    /// filter accepts; null when the list is empty or none passes, and ties keep the earlier entry.
    /// </summary>
    private GameObject chooseTarget()
    {

        GameObject result = null;
        float minDistance = float.MaxValue;
        foreach (GameObject enemy in enemiesInRange)
        {
            float distance = enemy.GetComponentInParent<MoveEnemy>().distanceToGoal();
            if (distance < minDistance && canTakeThisTarget(enemy))
            {
                result = enemy;
                minDistance = distance;
            }
        }
        return result;
    }

    //use it to define whether this tower can take this enemy as aim, default is default
    protected virtual bool canTakeThisTarget(GameObject targetEnemy)
    {
        return true;
    }

    private float GetAngleToTarget(GameObject target) {
        Vector3 targetPosition = target.transform.position;  //zombiePos
        Vector3 towerPosition = transform.parent.transform.position; //current 
		Quaternion curRotation = transform.parent.transform.rotation;  //currentRotation
        towerPosition.z = targetPosition.z;
        newRotation = Quaternion.LookRotation(towerPosition - targetPosition, Vector3.forward);	//newRotation

        newRotation.x = 0f;
        newRotation.y = 0f;
        float angle = Quaternion.Angle(curRotation,newRotation);
        return angle;
    }

    /* TURNS TOWER FOR POINTING ITS BARREL ON THE TARGET */
    protected void rotateInEnemyDirection(GameObject target){
        Vector3 targetPosition = target.transform.position;  //zombiePos
        Vector3 towerPosition = transform.parent.transform.position; //current 
				Quaternion curRotation = transform.parent.transform.rotation;  //currentRotation

        towerPosition.z = targetPosition.z;
        newRotation = Quaternion.LookRotation(towerPosition - targetPosition, Vector3.forward); //newRotation

        newRotation.x = 0f;
        newRotation.y = 0f;
				// Eases the parent a step toward the target each frame rather than snapping; the
				// step is frame time times TOWER_ROTATION_SPEED.
				transform.parent.transform.rotation = 
				Quaternion.Lerp(curRotation, newRotation, Time.deltaTime * Constants.TOWER_ROTATION_SPEED);
    }

    public Quaternion getRotationAccordingEnemy(GameObject target)
    {
        Transform towerTransform = this.gameObject.transform.parent.gameObject.transform;
        Vector3 difference = towerTransform.position - target.transform.position;
        // Angle of the vector from target to tower: an enemy directly left of the tower gives
        // difference (1,0) and 0°, one directly below gives 90°.
        float rotationZ = Mathf.Atan2(difference.y, difference.x) * 180 / Mathf.PI;
        return Quaternion.AngleAxis(rotationZ, Vector3.forward);
    }
    

    //SPAWNING BULLET ON SHOOT
    protected virtual void Shoot(GameObject target)
    {
        // SHOOT ONLY IF TOWER CAN SHOOT IN THIS MOMENT
        bool canShootNow = !isRotating || GetAngleToTarget(target) - 90 < Constants.TOWER_SHOOTING_ANGLE_MINIMUM;

        // With fireRate 0.5 and a shot at t=3.0, more than 0.5 s must pass before the next shot,
        // so at t=3.5 the tower still waits.
        if (Time.time - lastShotTime <= weaponData.CurrentLevel.fireRate || !canShootNow)
        {
            return;
        }
        GameObject currentBullet = weaponData.CurrentLevel.bullet;

        Quaternion rotation = isRotating ? getRotationAccordingEnemy(target) : Quaternion.identity;

        //SPAWNING NEW BULLET AND LOCATING IT TO THE START POSITION
        Vector3 startPosition = this.gameObject.transform.position;
        Vector3 targetPosition = target.transform.position;
        startPosition.z = targetPosition.z;
        GameObject bullet = (GameObject)Instantiate(currentBullet, startPosition, rotation);

        //GIVING IT IMPULS TO THE ENEMY
        BaseBulletBehaviour bulletBehaviour = bullet.GetComponent<BaseBulletBehaviour>();
        // Set before the bullet's Start runs, since Start reads the two positions to compute the
        // flight distance.
        bulletBehaviour.target = target.gameObject;
        bulletBehaviour.startPosition = startPosition;
        bulletBehaviour.targetPosition = targetPosition;

        lastShotTime = Time.time;
        PlayShotSound();
        ShowSparks();
    }

    protected virtual void ShowSparks() {
    }

    protected virtual void PlayShotSound()
    {
    }

    protected virtual void StopPlayShotSound()
    {
    }
    public virtual void StopShooting() 
    {
        StopPlayShotSound();
    }

    public virtual void UpdateShooting() {}

    
    public BaseBulletBehaviour getCurrentBullet()
    {
        return weaponData.CurrentLevel.bullet.GetComponent<BaseBulletBehaviour>();
    }

    /// <summary>
    /// Destroyed enemies leave the list here, without a trigger exit.
    /// </summary>
    private void OnEnemyDestroy(GameObject enemy)
    {
        enemiesInRange.Remove(enemy);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            enemiesInRange.Add(other.gameObject);
            EnemyDestructionDelegate del = other.gameObject.GetComponent<EnemyDestructionDelegate>();
            // The callback stays attached only while the enemy is in range; the enemy must carry
            // an EnemyDestructionDelegate.
            del.enemyDelegate += OnEnemyDestroy;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            enemiesInRange.Remove(other.gameObject);
            EnemyDestructionDelegate del = other.gameObject.GetComponent<EnemyDestructionDelegate>();
            del.enemyDelegate -= OnEnemyDestroy;
        }
    }

    public WeaponData WeaponData {
        get
        {
            return weaponData;
        }
    }
}
