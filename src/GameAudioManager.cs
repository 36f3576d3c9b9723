/*
 * Keeps running counts of rifle shots and explosions that other components raise and lower,
 * checked against the public caps before more start, and plays the enemy-on-base clip through the
 * first child's AudioSource when sound is on.
 */
using UnityEngine;


public class GameAudioManager : MonoBehaviour
{
	
    public AudioClip enemyOnBase;
	
	public int shootingRifles = 3;
	private int currentRifles;

    public int explosions = 3;

    public int shootingTowers = 12;
    private int currentExplosions;
	
	
	public void PlayEnemyOnBase()
	{
		if(MusicSingleton.GetInstance().HasSound)
		{
			AudioSource sfx = this.transform.GetChild(0).gameObject.GetComponent<AudioSource>();
			sfx.PlayOneShot(enemyOnBase);
		}
	}
	
	
	public void addRifle()
	{		
		currentRifles ++;
	}
	
	public void removeRifle()
	{		
		currentRifles --;
		// Clamped at zero so an extra remove cannot push the count negative, which would let more
		// than the cap run at once.
		if(currentRifles < 0)currentRifles = 0;
		
	}
	
	public bool IsMaxRifles()
	{	
		return currentRifles >= shootingRifles;
		
	}

    public void addExplosion()
    {
        currentExplosions ++;
    }

    public void removeExplosion()
    {
        currentExplosions --;
        // Same zero clamp as for rifles.
        if (currentExplosions < 0) currentExplosions = 0;

    }

    public bool IsMaxExplosions()
    {
        return currentExplosions >= explosions;
    }
	
	/// <summary>
	/// GameManager calls this in Start so both caps count from zero for the level.
	/// </summary>
	public void ResetCounter()
	{
		currentRifles = 0;
        currentExplosions = 0;
	}
}
