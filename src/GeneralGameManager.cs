/*
 * Persistent singleton for cross-scene settings: total level count, selected level, language and
 * first-launch flag, read from SaveLoader's general info in OnEnable. It owns the ResParser for
 * the chosen language, which String uses for localized text, and it refreshes every TextI18N in
 * the scene when the language changes. The Language setter also writes the choice back to the
 * save.
 */
using UnityEngine;

public class GeneralGameManager : MonoBehaviour {
    private static GeneralGameManager instance;
    public int totalLevelsCount;
    private int selectedLevelId;
    private GameLanguage gameLanguage;

    private ResParser _resParser;

    private bool isFirstLounch;

    public static GeneralGameManager GetInstance()
    {
        return instance;
    }

    void OnEnable()
    {
        InitInstance();
        LoadUserPreferences();
    }

    private void LoadUserPreferences()
    {
        GeneralInfo info = SaveLoader.LoadGeneralInfo();
        // An inspector value of 0 takes the saved count; a non-zero value overrides it and is
        // written back.
        if (totalLevelsCount == 0)
        {
            totalLevelsCount = info.totalLevelsCount;
        }
        else
        {
            info.totalLevelsCount = totalLevelsCount;
            SaveLoader.SaveGeneralInfo(info);
        }
        isFirstLounch = info.isFirstLounch;
        // Goes through the setter, so the language is saved again and the parser is built now.
        Language = info.selectedLanguage;
    }

    void Start()
    {
        UpdateGameTexts();
    }

    void InitInstance()
    {
        // Keeps the first instance across scene loads; a later copy removes its own GameObject.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void UpdateGameTexts()
    {
        GameLanguage language = GetInstance().Language;
        string resPath = string.Empty;
        switch (language)
        {
            case GameLanguage.ENGLISH:
                resPath = "string/strings_en";
                break;
            case GameLanguage.RUSSIAN:
                resPath = "string/strings_ru";
                break;
            case GameLanguage.GERMAN:
                resPath = "string/strings_de";
                break;
            // Any other language falls back to the English strings.
            default:
                resPath = "string/strings_en";
                break;
        }
        this._resParser = new ResParser(resPath);
        TextI18N[] textInScene = FindObjectsOfType<TextI18N>();
        foreach (TextI18N text in textInScene)
        {
            text.Refresh();
        }
    }

    public string String(string key)
    {
        // Builds the parser on demand if a lookup comes before it exists.
        if (this._resParser == null)
        {
            UpdateGameTexts();
            print("stringResParser == null, something wrong");
        }
        return this._resParser.getString(key);
    }

    public GameLanguage Language
    {
        get { return gameLanguage; }
        set
        {
            gameLanguage = value;
            GeneralInfo info = SaveLoader.LoadGeneralInfo();
            info.selectedLanguage = value;
            SaveLoader.SaveGeneralInfo(info);
            UpdateGameTexts();
        }
    }

    public int SelectedLevelId
    {
        get { return selectedLevelId; }
        set
        {
            selectedLevelId = value;
            // Wraps around: with 10 levels, setting 11 selects level 1.
            if (selectedLevelId > totalLevelsCount)
            {
                selectedLevelId = 1;
            }
        }
    }

    public ResParser GetResParser
    {
        get { return this._resParser; }
    }

    public bool IsFirstLounch
    {
        get { return isFirstLounch; }
        set { isFirstLounch = value;  }
    }
}
