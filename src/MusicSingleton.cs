/*
 * Persistent singleton that plays music through its AudioSource and owns the music and sound
 * switches, loaded from and saved to SaveLoader's general info. Toggling a switch saves the new
 * value, and the music switch pauses or resumes playback at once. Other classes read HasSound
 * before they play effects. After each scene load it switches to the main menu clip.
 */
using UnityEngine;

public class MusicSingleton : MonoBehaviour {
    private static MusicSingleton instance;

    public AudioClip musicMainMenu;

    int previousLevelIndex;
    AudioSource source;

    bool hasMusic = true;
    bool hasSound = true;

    void Awake()
    {
        source = GetComponent<AudioSource>();
        previousLevelIndex = 0;
        
        //makes a single instance of music
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        // Loaded here as well, so switches that read them in their Awake show the stored ones.
        InitMusicAndSound();
    }

    void Start()
    {
        InitMusicAndSound();
    }

    private void InitMusicAndSound()
    {
        GeneralInfo info = SaveLoader.LoadGeneralInfo();
        HasMusic = info.isMusicOn;
        HasSound = info.isSoundsOn;
        UpdateMusicEnableState();
        UpdateSoundEnableState();
    }

    void OnLevelWasLoaded(int levelIndex)
    {
        // play main menu music all the time
        SwitchMusic(musicMainMenu);
    }

    void SwitchMusic(AudioClip clip)
    {
        // Leaves playback alone when the clip is already set or music is off, so with music off
        // the clip is not replaced.
        if (source.clip.Equals(clip) || !HasMusic)
        {
            return;
        }
        source.Stop();
        source.clip = clip;
        // Scales the current source volume, so each switch multiplies it again.
        source.volume = source.volume * Constants.SOUND_VOLUME_COEFFICIENT;
        source.Play();

    }

    public static MusicSingleton GetInstance()
    {
        return instance;
    }

    public void OnToggleMusic(bool isOn)
    {
        // Nothing is saved when the requested state matches the current one.
        if (HasMusic && isOn || !HasMusic && !isOn)
        {
            return;
        }
        HasMusic = isOn;

        GeneralInfo info = SaveLoader.LoadGeneralInfo();
        info.isMusicOn = HasMusic;
        SaveLoader.SaveGeneralInfo(info);

        UpdateMusicEnableState();
    }

    private void UpdateMusicEnableState()
    {
        // Pause keeps the playback position, so turning music back on resumes where it stopped.
        if (HasMusic && !source.isPlaying)
        {
            source.Play();
        }
        else if (!HasMusic && source.isPlaying)
        {
            source.Pause();
        }
    }

    public void OnToggleSound(bool isOn)
    {

        // Same no-op check as for music.
        if (HasSound && isOn || !HasSound && !isOn)
        {
            return;
        }
        HasSound = isOn;

        GeneralInfo info = SaveLoader.LoadGeneralInfo();
        info.isSoundsOn = HasSound;
        SaveLoader.SaveGeneralInfo(info);

        UpdateSoundEnableState();
    }

    private void UpdateSoundEnableState()
    {
    }

    public bool HasMusic
    {
        get { return hasMusic; }
        private set
        {
            hasMusic = value;
        }
    }


    public bool HasSound
    {
        get { return hasSound; }
        private set
        {
            hasSound = value;
        }
    }

}
