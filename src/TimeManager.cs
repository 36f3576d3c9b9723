/*
 * Drives Time.timeScale from a pause flag and a game speed: pausing gives 0, otherwise the speed
 * of 1, 2 or 5. IsSpeedUp and IsSuperSpeedUp share one flag, so both report true at speed 2 or 5,
 * and turning either off returns to 1. IsPausedManually only stores a flag that TogglePanel reads.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour {

    private bool isPaused;
    private bool isPausedManually;
    private bool isSpeedUp;
    private int currentGameSpeed = 1;

    private void Start()
    {
        // Time.timeScale carries over between scenes, so it is applied again from this object's
        // state at start.
        updateTimeScale();
    }

    public bool IsPaused
    {
        get { return isPaused; }
        set
        {
            isPaused = value;
            updateTimeScale();
        }
    }

    public bool IsPausedManually
    {
        get { return isPausedManually; }
        set { isPausedManually = value; }
    }

    public bool IsSpeedUp
    {
        get { return isSpeedUp; }
        set
        {
            isSpeedUp = value;
            currentGameSpeed = isSpeedUp ? 2 : 1;
            updateTimeScale();
        }
    }

    public bool IsSuperSpeedUp
    {
        get { return isSpeedUp; }
        set
        {
            isSpeedUp = value;
            currentGameSpeed = isSpeedUp ? 5 : 1;
            updateTimeScale();
        }
    }

    private void updateTimeScale()
    {
        if (isPaused)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = currentGameSpeed;
        }
    }

    public int CurrentGameSpeed
    {
        get { return currentGameSpeed; }
    }
}
