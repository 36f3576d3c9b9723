/*
 * Moves a spawned projectile along a line from a start point toward a target point at its specs'
 * speed, and holds its harm values. The shooter fills the public positions right after spawning,
 * before Start measures the distance once. Subclasses change the path or the reaction to a hit.
 */
using UnityEngine;


public abstract class BaseBulletBehaviour : MonoBehaviour
{
    public BaseBulletSpecs bulletSpecs;

    //USING FOR INFO
    [HideInInspector]
    public GameObject target;
    [HideInInspector]
    public Vector3 startPosition;
    [HideInInspector]
    public Vector3 targetPosition;

    protected float distance;
    protected float startTime;

    private GameManager manager;

    private void Start()
    {
        startTime = Time.time;
        distance = Vector3.Distance(startPosition, targetPosition);
        manager = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
    }

    private void Update()
    {
        FlyBullet();
    }

    //BASIC BULLET BEHAVIOUR: PASSTHROUGH BULLETS
    protected virtual void FlyBullet()
    {
        float elapsedTime = Time.time - startTime;
        // With speed 10 and distance 5, after 0.25 s the fraction is 0.5; it keeps growing past 1,
        // so the unclamped lerp carries the bullet past the target.
        float fractionOfJourney = elapsedTime * getBullet().speed / distance;
        this.gameObject.transform.position = GetPathInterpolation( startPosition, targetPosition, 
        	fractionOfJourney );
    }

    protected virtual Vector3 GetPathInterpolation( Vector3 start, Vector3 end, float interpolator){
    	return Vector3.LerpUnclamped(start, end, interpolator);
    }

    public BaseBulletSpecs getBullet()
    {
        return bulletSpecs;
    }

    public virtual void OnHitEnemy() {}
}

[System.Serializable]
public class BaseBulletSpecs
{
    public BulletHarm harm;
    /* AFFECTED ON ENEMY */
    /* HARM DURATION IN SECONDS */    
    public float harmDuration;

    //ACTION COEFFICIENT POST-HIT: STUN, DAMAGE, ETC.
    public float harmActionCoefficient;

    public float speed = 10;
    public int damage = 10;
}
