/*
 * Builds every scene in code as it loads and wires its objects into the fields and listeners the
 * game's components use. Install subscribes a sceneLoaded handler. Build index 0 gets the main
 * menu, 1 the level list, and any higher index n the level with id n - 1. The helpers create
 * named, tagged and parented objects and attach buttons, labels and toggles with their listeners.
 * Each builder fills in the fields its controllers read. Level scenes draw on one Prefabs set,
 * made on the first level load and cached in a static field until Install clears it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The editor's part: builds scene 0 (main menu), 1 (level list) and 2-5 (levels 1-4) when they
/// load, and the prefabs, with their fields set and their buttons wired as the inspector holds
/// them. Art and sound are blank placeholders: sprites named for what they show, silent clips.
/// </summary>
public static class Scenes
{
    public static void Install()
    {
        // Clearing the cache makes the first level loaded after Install build fresh prefabs
        // instead of reusing ones from an earlier run.
        prefabs = null;
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            // Any index from 2 up is a level, so index 2 builds level 1 and index 5 builds level
            // 4.
            if (scene.buildIndex == 0) MainMenu();
            else if (scene.buildIndex == 1) LevelsList();
            else Level(scene.buildIndex - 1);
        };
    }

    // ---- small helpers where objects repeat ----

    static GameObject Make(string name, GameObject parent, string tag = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        // Parenting keeps local coordinates, and the local position is set afterwards. So x and y
        // are relative to the parent and z is always 0. A null tag leaves the object's default
        // tag.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// Returns the same object so that creating, deactivating and assigning fit in one expression.
    /// Player's click search and screen dump skip deactivated objects and their children.
    /// </summary>
    static GameObject Inactive(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// The sprite carries only a name, and that name is what the screen dump prints for an image.
    /// </summary>
    static Sprite Art(string name) { return new Sprite { name = name }; }

    /// <summary>
    /// Mono clip at 44100 samples per second, so 0.2 seconds gives 8820 samples and 120 seconds
    /// gives 5292000.
    /// </summary>
    static AudioClip Sound(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false); }

    /// <summary>
    /// The key itself is shown as the text and is also handed to TextI18N. With a null key the text
    /// is null and no TextI18N is added, so callers add one themselves where they need it.
    /// </summary>
    static Text Label(GameObject parent, string name, string key)
    {
        var text = Make(name, parent).AddComponent<Text>();
        text.text = key;
        if (key != null) text.gameObject.AddComponent<TextI18N>().stringResKey = key;
        return text;
    }

    /// <summary>
    /// Every button carries an Image with the named sprite, a ButtonSoundController and, when a key
    /// is given, a child called Label. A null onClick leaves the listener to the caller, usually a
    /// method of a behaviour attached with With.
    /// </summary>
    static Button Button(GameObject parent, string name, string key, UnityAction onClick, string sprite = "button")
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Image>().sprite = Art(sprite);
        var button = go.AddComponent<Button>();
        go.AddComponent<ButtonSoundController>();
        if (key != null) Label(go, "Label", key);
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// Adds the component to the button's own object and returns it, so its fields and listener can
    /// be set right after.
    /// </summary>
    static T With<T>(Button button) where T : Component { return button.gameObject.AddComponent<T>(); }

    /// <summary>
    /// The toggle gets a child label but no Image, so the screen dump shows it as on or off with
    /// its Label line beneath.
    /// </summary>
    static Toggle Switch(GameObject parent, string name, string key)
    {
        GameObject go = Make(name, parent);
        Label(go, "Label", key);
        return go.AddComponent<Toggle>();
    }

    static void SoundSwitches(GameObject parent)
    {
        Toggle music = Switch(parent, "Music", "options_music");
        MusicToggler musicToggler = music.gameObject.AddComponent<MusicToggler>();
        // The listeners ignore the new isOn value and simply call the toggler once per value
        // change.
        music.onValueChanged.AddListener(isOn => musicToggler.ToggleMusic());
        Toggle sound = Switch(parent, "Sound", "options_sound");
        SoundToggler soundToggler = sound.gameObject.AddComponent<SoundToggler>();
        sound.onValueChanged.AddListener(isOn => soundToggler.ToggleSoundEffects());
    }

    static GameObject Hud()
    {
        // Every scene gets one HUD root tagged as the HUD canvas, carrying the two 0.2-second
        // click clips in its SoundsHolder.
        GameObject hud = Make("HudCanvas", null, Constants.TAG_HUD_CANVAS);
        SoundsHolder sounds = hud.AddComponent<SoundsHolder>();
        sounds.menuButtonClick = Sound("menu_button_click", 0.2f);
        sounds.toggleClick = Sound("toggle_click", 0.2f);
        return hud;
    }

    // ---- scene 0 ----

    static void MainMenu()
    {
        // GeneralGameManager sits on its own tagged root object, and only the main menu creates
        // it.
        Make("GeneralGameController", null, Constants.TAG_GENERAL_GAME_CONTROLLER).AddComponent<GeneralGameManager>();

        GameObject audio = Make("AudioManager", null, Constants.TAG_AUDIO_MANAGER);
        AudioSource music = audio.AddComponent<AudioSource>();
        // The main-menu music is a 120-second looping clip given both to the AudioSource and to
        // MusicSingleton. The Effects child holds a second source that does not play on awake.
        music.clip = Sound("music_main_menu", 120);
        music.loop = true;
        audio.AddComponent<MusicSingleton>().musicMainMenu = music.clip;
        audio.AddComponent<GameAudioManager>().enemyOnBase = Sound("enemy_on_base", 1);
        Make("Effects", audio).AddComponent<AudioSource>().playOnAwake = false;

        GameObject hud = Hud();
        QuitHandler quit = hud.AddComponent<QuitHandler>();
        TogglePanel toggler = hud.AddComponent<TogglePanel>();
        // The main menu starts visible, while the options menu and credits start inactive. All
        // three are referenced from the QuitHandler.
        quit.mainMenu = Make("MainMenu", hud);
        quit.optionsMenu = Inactive(Make("OptionsMenu", hud));
        quit.credits = Inactive(Make("Credits", hud));

        SceneLoader play = With<SceneLoader>(Button(quit.mainMenu, "Play", "menu_play", null));
        // Play loads scene 1, the level list, through the SceneLoader attached to its own object.
        play.GetComponent<Button>().onClick.AddListener(() => play.JustLoadScene(1));
        Button continueButton = Button(quit.mainMenu, "Continue", "menu_continue", null);
        // Continue gets a SceneLoader but no direct load call; its only listener is
        // ContinueButtonBehavior.OnContinuePlaying.
        With<SceneLoader>(continueButton);
        ContinueButtonBehavior continueBehavior = With<ContinueButtonBehavior>(continueButton);
        continueButton.onClick.AddListener(continueBehavior.OnContinuePlaying);
        Button(quit.mainMenu, "Options", "menu_options", () =>
        {
            // togglePanel is called for the options menu and then for the main menu. Only after
            // both calls is the QuitHandler told about the move to options.
            toggler.togglePanel(quit.optionsMenu);
            toggler.togglePanel(quit.mainMenu);
            quit.onGoToOptions();
        });
        Button(quit.mainMenu, "CreditsButton", "menu_credits", quit.ToggleCredits);
        Button(quit.mainMenu, "Exit", "menu_exit", quit.ExitGame);

        SoundSwitches(quit.optionsMenu);
        GameObject languages = Make("Languages", quit.optionsMenu);
        foreach (GameLanguage language in Enum.GetValues(typeof(GameLanguage)))
        {
            // The enum name is recased to a leading capital and a lower-case rest. A value written
            // ABC becomes a button named Abc with sprites flag_abc and flag_abc_checked. Flags get
            // no label.
            string name = language.ToString().Substring(0, 1) + language.ToString().Substring(1).ToLower();
            Button flag = Button(languages, name, null, null, "flag_" + name.ToLower());
            LanguageButton languageButton = With<LanguageButton>(flag);
            languageButton.language = language;
            languageButton.newsprite = Art("flag_" + name.ToLower() + "_checked");
            flag.onClick.AddListener(languageButton.OnChooseLanguage);
        }
        DeleteSavesButtonBehavior delete = With<DeleteSavesButtonBehavior>(Button(quit.optionsMenu, "DeleteSaves", "options_delete_saves", null));
        delete.GetComponent<Button>().onClick.AddListener(delete.DeleteAllSaves);

        Label(quit.credits, "CreditsText", "credits_text");
        // The credits entry button and this back button both call ToggleCredits.
        Button(quit.credits, "CreditsBack", "back", quit.ToggleCredits);
    }

    // ---- scene 1 ----

    static void LevelsList()
    {
        GameObject hud = Hud();
        // The level-list HUD carries the back handler and a SceneLoader on the canvas itself
        // rather than on a button.
        hud.AddComponent<LevelsListBackHandler>();
        hud.AddComponent<SceneLoader>();

        LevelsListManager manager = Make("LevelsListManager", null, Constants.TAG_LEVELS_LIST_MANAGER).AddComponent<LevelsListManager>();
        // LevelsListManager receives the filled and the empty star sprite.
        manager.star = Art("star");
        manager.starDisabled = Art("star_disabled");

        Label(hud, "Title", "levels_title");
        // Four level buttons, Level1 to Level4, each hold an inactive Stars group of three Images,
        // a Number text and an Outline. Each reports its id through
        // LevelButtonBehavior.OnSelectLevel, and the Start button then runs StartSelectedLevel.
        for (int id = 1; id <= 4; id++)
        {
            Button button = Button(hud, "Level" + id, null, null, "level_button");
            GameObject stars = Inactive(Make("Stars", button.gameObject));
            stars.AddComponent<StarsGroupBehavior>();
            for (int i = 1; i <= 3; i++) Make("Star" + i, stars).AddComponent<Image>();
            Make("Number", button.gameObject).AddComponent<Text>().text = id.ToString();
            button.gameObject.AddComponent<Outline>();
            LevelButtonBehavior level = With<LevelButtonBehavior>(button);
            level.levelId = id;
            button.onClick.AddListener(level.OnSelectLevel);
        }
        Button start = Button(hud, "Start", "start", null);
        With<SceneLoader>(start);
        StartButtonBehavior startBehavior = With<StartButtonBehavior>(start);
        start.onClick.AddListener(startBehavior.StartSelectedLevel);
    }

    // ---- scenes 2-5 ----

    public static readonly Vector3[] Road = { new Vector3(-10, 2), new Vector3(-2, 2), new Vector3(-2, -2), new Vector3(10, -2) };
    /// <summary>
    /// Tower spots sit off the road; for example, (-6, 0) lies two units below the first segment at
    /// y = 2.
    /// </summary>
    public static readonly Vector3[] TowerSpots = { new Vector3(-6, 0), new Vector3(0, 0), new Vector3(4, 0), new Vector3(4, -4), new Vector3(-6, 4) };
    /// <summary>
    /// Both barrier spots lie on the road: (-5, 2) on the first segment from Spawn to the first
    /// waypoint, and (3, -2) on the last segment toward Base.
    /// </summary>
    public static readonly Vector3[] BarrierSpots = { new Vector3(-5, 2), new Vector3(3, -2) };

    static void Level(int levelId)
    {
        // Prefabs are built on the first level load only and reused by every later level until
        // Install runs again.
        Prefabs p = prefabs ?? (prefabs = new Prefabs());

        GameObject controller = Make("GameController", null, Constants.TAG_GAME_CONTROLLER);
        GameManager manager = controller.AddComponent<GameManager>();
        manager.levelId = levelId;
        manager.towerRangePrefab = p.towerRange;
        manager.selectionFramePrefab = p.selectionFrame;
        // WeaponSpawner receives the weapons in build order, six towers then three barriers.
        // PrefabsHolder gets the six enemies in the order Enemy is called.
        controller.AddComponent<WeaponSpawner>().weaponPrefabs = p.weapons.ToArray();
        controller.AddComponent<TimeManager>();
        controller.AddComponent<PrefabsHolder>().enemies = p.enemies.ToArray();

        GameObject road = Make("Road", null);
        // Point 0 is named Spawn, the last point Base, and the others Waypoint1 and Waypoint2.
        // Road sits at the origin, so these local positions equal the listed coordinates.
        for (int i = 0; i < Road.Length; i++) Make(i == 0 ? "Spawn" : i == Road.Length - 1 ? "Base" : "Waypoint" + i, road, null, Road[i].x, Road[i].y);
        controller.AddComponent<WaveController>().roads = new[] { road };
        // The entrance at (-8, 2) lies on the first road segment, two units in from Spawn.
        Make("LevelEntrance", null, Constants.TAG_LEVEL_ENTRANCE, -8, 2).AddComponent<CircleCollider2D>().radius = 0.5f;

        GameObject mask = Make("LevelMask", null);
        mask.AddComponent<SpriteRenderer>().sprite = Art("level_mask");
        mask.AddComponent<LevelMaskProps>();

        for (int i = 0; i < TowerSpots.Length; i++) Spot("TowerSpot" + (i + 1), Constants.TAG_TOWER_SPOT, TowerSpots[i]);
        for (int i = 0; i < BarrierSpots.Length; i++) Spot("BarrierSpot" + (i + 1), Constants.TAG_BARRIER_SPOT, BarrierSpots[i]);

        // Scenery ringing the map, so shots that miss are removed.
        for (int i = 0; i < 24; i++)
        {
            // Twenty-four rocks at 15-degree steps form a full circle of radius 14. Neighbouring
            // centres are about 3.65 apart, less than the 5 spanned by two 2.5 radii, so the
            // colliders overlap and leave no gap. The ring lies well outside the road's ends at x
            // = 10 and x = -10.
            float angle = i * Mathf.PI / 12;
            GameObject rock = Make("Scenery" + i, null, null, 14 * (float)Math.Cos(angle), 14 * (float)Math.Sin(angle));
            rock.AddComponent<CircleCollider2D>().radius = 2.5f;
            rock.AddComponent<StaticObjectsBehaviour>();
        }

        LevelHud(p);
    }

    static GameObject Spot(string name, string tag, Vector3 position)
    {
        GameObject spot = Make(name, null, tag, position.x, position.y);
        // The sprite is chosen by tag, so any tag other than the tower-spot tag gets the
        // barrier-spot art. The same helper also makes the two spot prefabs at the origin.
        spot.AddComponent<SpriteRenderer>().sprite = Art(tag == Constants.TAG_TOWER_SPOT ? "tower_spot" : "barrier_spot");
        spot.AddComponent<PlacementSpotController>();
        spot.AddComponent<CircleCollider2D>().radius = 0.5f;
        return spot;
    }

    static void LevelHud(Prefabs p)
    {
        GameObject hud = Hud();
        // The level HUD hangs every panel and dialog below one canvas. It stores the references in
        // fields of GameGUIController, GameBackHandler and DebugPanelBehavior.
        GameGUIController gui = hud.AddComponent<GameGUIController>();
        GameBackHandler back = hud.AddComponent<GameBackHandler>();
        TogglePanel toggler = hud.AddComponent<TogglePanel>();
        DebugPanelBehavior debug = hud.AddComponent<DebugPanelBehavior>();

        gui.moneyLabel = Make("Money", hud).AddComponent<Text>();
        gui.healthLabel = Make("Health", hud).AddComponent<Text>();
        gui.waveLabel = Make("Wave", hud);
        // WaveNumber and ToastText get a TextI18N with no key, while RewardText gets none at all.
        Label(gui.waveLabel, "WaveNumber", null).gameObject.AddComponent<TextI18N>();
        Label(gui.waveLabel, "WaveCaption", "wave");
        gui.toast = Inactive(Make("Toast", hud));
        Label(gui.toast, "ToastText", null).gameObject.AddComponent<TextI18N>();
        gui.waveRewardNotifier = Inactive(Make("WaveReward", hud));
        Label(gui.waveRewardNotifier, "RewardText", null);
        // Three herd rows, Herd1 to Herd3, start inactive, each with an enemy Image and a Count
        // text held by its WaveHerdInfo.
        gui.herdsInfoArray = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject row = Inactive(Make("Herd" + (i + 1), hud));
            WaveHerdInfo info = row.AddComponent<WaveHerdInfo>();
            info.image = Make("Enemy", row).AddComponent<Image>();
            info.text = Make("Count", row).AddComponent<Text>();
            gui.herdsInfoArray[i] = row;
        }
        gui.waveProgress = Inactive(Make("WaveProgress", hud));
        gui.waveProgress.AddComponent<WaveProgress>();
        gui.waveProgress.AddComponent<Image>().sprite = Art("progress_bar");

        // The action panel's children are only the three panels.
        gui.actionPanel = Make("ActionPanel", hud);
        // Each of the three panels starts inactive and is marked with its ActionPanelType.
        gui.actionPanel.AddComponent<GeneralActionPanelController>();
        GameObject towers = Inactive(Make("TowersPanel", gui.actionPanel));
        towers.AddComponent<TowersPanelController>().type = ActionPanelType.TOWERS;
        GameObject barriers = Inactive(Make("BarriersPanel", gui.actionPanel));
        barriers.AddComponent<BarriersPanelController>().type = ActionPanelType.BARRIERS;
        GameObject manage = Inactive(Make("ManagePanel", gui.actionPanel));
        manage.AddComponent<ManagePanelController>().type = ActionPanelType.MANAGER;
        foreach (GameObject weapon in p.weapons)
        {
            // Each weapon prefab gets a buy button, placed in the towers panel if it is tagged as
            // a tower and otherwise in the barriers panel. The button is named Buy plus the prefab
            // name, such as BuyRifleTower with sprite rifletower, and has an empty Price text.
            WeaponClass weaponClass = weapon.GetComponent<WeaponSpecs>().WeaponClass();
            bool isTower = weapon.CompareTag(Constants.TAG_TOWER);
            Button buy = Button(isTower ? towers : barriers, "Buy" + weapon.name, null, null, weapon.name.ToLower());
            Make("Price", buy.gameObject).AddComponent<Text>();
            // The cast gives both branches of the conditional the common WeaponButton type.
            WeaponButton weaponButton = isTower ? (WeaponButton)With<TowerButton>(buy) : With<BarrierButton>(buy);
            weaponButton.weaponClass = weaponClass;
            buy.onClick.AddListener(weaponButton.PlaceWeapon);
        }
        Button upgrade = Button(manage, Constants.NAME_UPGRADE_BUTTON, null, null);
        Make("Price", upgrade.gameObject).AddComponent<Text>();
        Make("Level", upgrade.gameObject).AddComponent<Text>();
        UpgradeButtonController upgradeController = With<UpgradeButtonController>(upgrade);
        upgrade.onClick.AddListener(upgradeController.UpgradeWeapon);
        Button sell = Button(manage, Constants.NAME_SELL_BUTTON, null, null);
        Make("Price", sell.gameObject).AddComponent<Text>();
        SellButtonController sellController = With<SellButtonController>(sell);
        // The sell controller is given the tower-spot prefab. Barriers carry their own
        // barrier-spot prefab, which is set in Prefabs.
        sellController.towerSpotPlacementPrefab = p.towerSpot;
        sell.onClick.AddListener(sellController.SellWeapon);

        GameObject infoDialog = Inactive(Make("WeaponInfoDialog", hud));
        infoDialog.AddComponent<WeaponInfoDialogBehavior>().defaultSprite = Art("weapon_default");
        Make(Constants.NAME_WEAPON_NAME_TEXT, infoDialog).AddComponent<Text>();
        Make(Constants.NAME_WEAPON_INFO_TEXT, infoDialog).AddComponent<Text>();
        Make("Icon", Make(Constants.NAME_WEAPON_ICON, infoDialog)).AddComponent<Image>();
        // The info dialog's close button and the manage panel's info button both toggle the same
        // dialog through TogglePanel.
        Button(infoDialog, "CloseInfo", "close", () => toggler.togglePanel(infoDialog));
        Button(manage, "InfoButton", "info", () => toggler.togglePanel(infoDialog));

        // The level-complete and wasted dialogs are created active, unlike the other dialogs built
        // here.
        gui.levelCompleteDialog = Make("LevelCompleteDialog", hud);
        Label(gui.levelCompleteDialog, "CompleteText", "level_complete");
        Button next = Button(gui.levelCompleteDialog, "NextLevel", "next_level", null);
        With<SceneLoader>(next);
        NextLevelButtonBehavior nextBehavior = With<NextLevelButtonBehavior>(next);
        next.onClick.AddListener(nextBehavior.OnNextLevel);

        gui.wastedDialog = Make("WastedDialog", hud);
        Label(gui.wastedDialog, "WastedText", "wasted");
        // ResetLevel on the wasted dialog and ApproveReset in the menu come from the same helper
        // with the same reset_level label.
        ResetLevelButton(gui.wastedDialog, "ResetLevel");
        Button resetWave = Button(gui.wastedDialog, "ResetWave", "reset_wave", null);
        With<SceneLoader>(resetWave);
        ResetWaveButtonBehavior resetWaveBehavior = With<ResetWaveButtonBehavior>(resetWave);
        resetWave.onClick.AddListener(resetWaveBehavior.OnResetWave);

        // The menu panel starts hidden, with the game menu visible inside it. The options menu,
        // reset approval dialog and help dialog start inactive. Each of their toggles is wired to
        // both an opening and a closing button.
        back.menuPanel = Inactive(Make("MenuPanel", hud));
        back.gameMenu = Make("GameMenu", back.menuPanel);
        back.gameOptionsMenu = Inactive(Make("GameOptionsMenu", back.menuPanel));
        back.resetLevelApproveDialog = Inactive(Make("ResetApproveDialog", back.menuPanel));
        back.helpDialog = Inactive(Make("HelpDialog", hud));
        Button(back.gameMenu, "Resume", "resume", back.toggleGameMenu);
        Button(back.gameMenu, "GameOptions", "menu_options", back.toggleOptionsMenu);
        Button(back.gameMenu, "Help", "help", back.toggleGameHelp);
        Button(back.gameMenu, "ResetLevelMenu", "reset_level", back.toggleApproveDialog);
        SceneLoader exit = With<SceneLoader>(Button(back.gameMenu, "ExitToLevels", "exit_to_levels", null));
        // Exit to levels loads scene 1 directly, the same way Play does on the main menu.
        exit.GetComponent<Button>().onClick.AddListener(() => exit.JustLoadScene(1));
        SoundSwitches(back.gameOptionsMenu);
        Button(back.gameOptionsMenu, "OptionsBack", "back", back.toggleOptionsMenu);
        Label(back.resetLevelApproveDialog, "ApproveText", "reset_question");
        ResetLevelButton(back.resetLevelApproveDialog, "ApproveReset");
        Button(back.resetLevelApproveDialog, "CancelReset", "no", back.toggleApproveDialog);
        Label(back.helpDialog, "HelpText", "help_text");
        Button(back.helpDialog, "CloseHelp", "close", back.toggleGameHelp);

        Button pause = Button(hud, "Pause", null, null, "pause");
        PauseButtonController pauseController = With<PauseButtonController>(pause);
        // Pause and speed-up each keep their alternate sprite, play and speed_up_on, in their
        // controller's newsprite field.
        pauseController.newsprite = Art("play");
        pause.onClick.AddListener(pauseController.PauseUnpauseGame);
        Button speedUp = Button(hud, "SpeedUp", null, null, "speed_up");
        SpeedupButtonController speedUpController = With<SpeedupButtonController>(speedUp);
        speedUpController.newsprite = Art("speed_up_on");
        speedUp.onClick.AddListener(speedUpController.SpeedUpGame);
        Button openClose = Button(hud, "OpenClose", null, null, "arrow");
        OpenClosePanelsButton panels = With<OpenClosePanelsButton>(openClose);
        // The open-close button governs only the action panel and is also stored on the GUI
        // controller.
        panels.panels = new[] { gui.actionPanel };
        openClose.onClick.AddListener(panels.TogglePanels);
        gui.openCloseButton = openClose.gameObject;

        // The debug panel starts inactive and is toggled by the Debug button. Its nine buttons
        // each call one DebugPanelBehavior method, and their names, such as Money+50, are what
        // click uses to reach them.
        debug.debugPanel = Inactive(Make("DebugPanel", hud));
        Button(hud, "Debug", null, () => toggler.togglePanel(debug.debugPanel), "bug");
        Button(debug.debugPanel, "Money+50", null, debug.IncreaseMoney);
        Button(debug.debugPanel, "Money+500", null, debug.IncreaseMoneyBig);
        Button(debug.debugPanel, "Money-50", null, debug.DecreaseMoney);
        Button(debug.debugPanel, "Health+1", null, debug.IncreaseHealth);
        Button(debug.debugPanel, "Health+10", null, debug.IncreaseHealthBig);
        Button(debug.debugPanel, "PowerUp", null, debug.PowerUp);
        Button(debug.debugPanel, "PowerUpUp", null, debug.PowerUpUp);
        Button(debug.debugPanel, "MegaSpeed", null, debug.megaSpeedUp);
        Button(debug.debugPanel, "HideDebug", null, debug.HideDebugPanel);
    }

    /// <summary>
    /// Shared by the wasted dialog and the reset approval dialog. It builds a labelled button with
    /// a SceneLoader whose listener is ResetLevelButtonBehavior.OnResetLevel.
    /// </summary>
    static void ResetLevelButton(GameObject parent, string name)
    {
        Button reset = Button(parent, name, "reset_level", null);
        With<SceneLoader>(reset);
        ResetLevelButtonBehavior behavior = With<ResetLevelButtonBehavior>(reset);
        reset.onClick.AddListener(behavior.OnResetLevel);
    }

    // ---- prefabs ----

    static Prefabs prefabs;

    /// <summary>
    /// Holds the prefab templates, built once in the constructor as ordinary objects at the origin.
    /// Weapons and enemies collect in build order for the level's spawners.
    /// </summary>
    class Prefabs
    {
        public GameObject towerRange, selectionFrame, towerSpot, barrierSpot, explosion;
        public readonly List<GameObject> weapons = new List<GameObject>();
        public readonly List<GameObject> enemies = new List<GameObject>();

        public Prefabs()
        {
            // BuildingPrefabs is raised for the whole build and lowered only after the last enemy,
            // so every object made in between is created while it is set.
            Host.BuildingPrefabs = true;
            towerRange = Make("TowerRange", null);
            towerRange.AddComponent<SpriteRenderer>().sprite = Art("range");
            selectionFrame = Make(Constants.NAME_SPOT_FRAME, null);
            selectionFrame.AddComponent<SpriteRenderer>().sprite = Art("spot_frame");
            towerSpot = Spot("TowerSpot", Constants.TAG_TOWER_SPOT, Vector3.zero);
            barrierSpot = Spot("BarrierSpot", Constants.TAG_BARRIER_SPOT, Vector3.zero);

            GameObject explosionSound = Make("ExplosionSound", null);
            AudioSource boom = explosionSound.AddComponent<AudioSource>();
            boom.clip = Sound("explosion", 1);
            boom.playOnAwake = false;
            explosionSound.AddComponent<ExplosionSoundBehavior>();
            explosion = Make("Explosion", null, Constants.TAG_EXPLOSION);
            ExplosionBehavior blast = explosion.AddComponent<ExplosionBehavior>();
            blast.soundPrefab = explosionSound;
            // The explosion prefab deals 80 damage in a radius-1 collider and references
            // ExplosionSound as its sound prefab. It carries small and big sprite children and an
            // animation lasting 0.5.
            blast.damage = 80;
            explosion.AddComponent<CircleCollider2D>().radius = 1;
            Make(Constants.NAME_SMALL_EXPLOSION, explosion).AddComponent<SpriteRenderer>().sprite = Art("small_explosion");
            Make(Constants.NAME_BIG_EXPLOSION, explosion).AddComponent<SpriteRenderer>().sprite = Art("big_explosion");
            Make("Animation", explosion).AddComponent<Animator>().stateLength = 0.5f;

            // Bullet arguments are damage, then speed: rifle 10 and 10, ice 5 and 8, rail 25 and
            // 20, rocket 40 and 6, and the laser blaze 30 and 0.
            GameObject rifleBullet = Bullet<RifleBulletBehavior>("RifleBullet", 10, 10);
            GameObject iceBullet = Bullet<IceBulletBehavior>("IceBullet", 5, 8);
            BaseBulletSpecs ice = iceBullet.GetComponent<BaseBulletBehaviour>().bulletSpecs;
            // Only the ice bullet has a harm: ICE with coefficient 0.5 and duration 2.
            ice.harm = BulletHarm.ICE;
            ice.harmActionCoefficient = 0.5f;
            ice.harmDuration = 2;
            GameObject railBullet = Bullet<RailBulletBehavior>("RailBullet", 25, 20);
            GameObject rocket = Bullet<RocketBehavior>("Rocket", 40, 6);
            rocket.GetComponent<RocketBehavior>().explosionPrefab = explosion;
            GameObject blaze = Bullet<LaserBlazeBehavior>("LaserBlaze", 30, 0);

            // Tower arguments after the bullet are cost, fire rate, range and whether to add a
            // spark. The rifle tower costs 100 with rate 0.5 and range 2.5 and has a spark; the
            // rail tower has 200, 1.5 and 3.5, also with a spark.
            Tower<RifleShooting>("RifleTower", WeaponClass.TOWER_RIFLE, rifleBullet, 100, 0.5f, 2.5f, true);
            Tower<IceShooting>("IceTower", WeaponClass.TOWER_ICE, iceBullet, 120, 0.8f, 2.5f, false);
            Tower<RailShooting>("RailTower", WeaponClass.TOWER_RAIL, railBullet, 200, 1.5f, 3.5f, true);
            Tower<RocketShooting>("RocketTower", WeaponClass.TOWER_ROCKET, rocket, 250, 2f, 3.5f, false);
            GameObject laser = Tower<LaserShooting>("LaserTower", WeaponClass.TOWER_LASER, blaze, 300, 0, 3f, false);
            // Both lines look up the laser tower's range child. Its LineRenderer starts disabled,
            // and its LaserShooting gets a beam width of 0.1.
            laser.transform.Find(Constants.NAME_RANGE).gameObject.AddComponent<LineRenderer>().enabled = false;
            laser.transform.Find(Constants.NAME_RANGE).GetComponent<LaserShooting>().laserWidth = 0.1f;
            Inactive(Make(Constants.NAME_LASER_HAT, laser)).AddComponent<SpriteRenderer>().sprite = Art("laser_hat");
            // The microwave tower has no bullet and a zero rate. Instead, each level's skin gets
            // an inactive Shine dealing 1 damage per frame, with a collider as wide as that
            // level's view range: 2 for the first level and 2.25 for the second.
            GameObject microwave = Tower<MwaveShooting>("MicrowaveTower", WeaponClass.TOWER_MWAVE, null, 350, 0, 2f, false);
            foreach (WeaponLevel level in microwave.GetComponent<WeaponData>().levels)
            {
                GameObject shine = Inactive(Make("Shine", level.skin, Constants.TAG_SHINE));
                shine.AddComponent<CircleCollider2D>().radius = level.viewRange;
                shine.AddComponent<ShineEnergySpecs>().damagePerFrame = 1;
            }

            // Barrier arguments are cost, damage, harm coefficient and duration. The mine costs 50
            // with no harm, the ditch 40 with 0.5 for 3, and the fire 80 with 10 damage and 0.5
            // for 3. Only the mine gets the explosion prefab.
            MineBehavior mine = Barrier<MineBehavior>("Mine", WeaponClass.BARRIER_MINE, 50, 0, 0, 0);
            mine.explosionPrefab = explosion;
            mine.barrierSpotPlacementPrefab = barrierSpot;
            Barrier<DitchBehavior>("Ditch", WeaponClass.BARRIER_DITCH, 40, 0, 0.5f, 3).barrierSpotPlacementPrefab = barrierSpot;
            Barrier<FireBehavior>("Fire", WeaponClass.BARRIER_FIRE, 80, 10, 0.5f, 3).barrierSpotPlacementPrefab = barrierSpot;

            // Enemy arguments are speed, health and reward, ranging from SLOW_WEAK at 1, 30 and 10
            // up to MED_BOSS at 1.5, 400 and 100.
            Enemy(EnemyType.SLOW_WEAK, 1, 30, 10);
            Enemy(EnemyType.MED_WEAK, 1.5f, 30, 10);
            Enemy(EnemyType.FAST_WEAK, 2.5f, 20, 12);
            Enemy(EnemyType.MED_NORM, 1.5f, 60, 15);
            Enemy(EnemyType.SLOW_STRONG, 1, 120, 25);
            Enemy(EnemyType.MED_BOSS, 1.5f, 400, 100);
            Host.BuildingPrefabs = false;
        }

        /// <summary>
        /// Bullets are tagged and take their lower-cased name as sprite, such as riflebullet. Each
        /// carries a 0.15 collider and fresh specs with only damage and speed set.
        /// </summary>
        static GameObject Bullet<T>(string name, int damage, float speed) where T : BaseBulletBehaviour
        {
            GameObject bullet = Make(name, null, Constants.TAG_BULLET);
            bullet.AddComponent<SpriteRenderer>().sprite = Art(name.ToLower());
            bullet.AddComponent<CircleCollider2D>().radius = 0.15f;
            bullet.AddComponent<T>().bulletSpecs = new BaseBulletSpecs { damage = damage, speed = speed };
            return bullet;
        }

        // Four levels: each costs more, fires faster and sees further; the last is smart.
        GameObject Tower<T>(string name, WeaponClass weaponClass, GameObject bullet, int cost, float fireRate, float range, bool spark) where T : BaseShooting
        {
            // Level i, counted from 0, costs cost + i * cost / 2 in integer arithmetic, fires at
            // fireRate * (1 - 0.15 * i) and sees range + 0.25 * i. Only the last level is smart.
            // For the rifle tower, the first three levels cost 100, 150 and 200, fire at 0.5,
            // 0.425 and 0.35, and reach 2.5, 2.75 and 3.
            GameObject tower = Make(name, null, Constants.TAG_TOWER);
            tower.AddComponent<TowerSpecs>().weaponClass = weaponClass;
            WeaponData data = tower.AddComponent<WeaponData>();
            data.levels = new List<WeaponLevel>();
            for (int i = 0; i < Constants.TOWERS_LEVELS_COUNT; i++)
            {
                GameObject skin = Make("Skin" + (i + 1), tower);
                skin.AddComponent<SpriteRenderer>().sprite = Art(name.ToLower() + "_" + (i + 1));
                data.levels.Add(new WeaponLevel
                {
                    cost = cost + i * cost / 2, skin = skin, bullet = bullet,
                    fireRate = fireRate * (1 - 0.15f * i), viewRange = range + 0.25f * i, isSmart = i == Constants.TOWERS_LEVELS_COUNT - 1,
                });
            }
            tower.AddComponent<WeaponClick>();
            GameObject rangeObject = Make(Constants.NAME_RANGE, tower);
            // The Range child's collider uses the base range only, not the per-level view range.
            // The child also holds the shooting component T and a quiet shot clip at volume 0.1.
            rangeObject.AddComponent<CircleCollider2D>().radius = range;
            rangeObject.AddComponent<T>();
            AudioSource shot = rangeObject.AddComponent<AudioSource>();
            shot.clip = Sound(name.ToLower() + "_shot", 0.3f);
            shot.playOnAwake = false;
            shot.volume = 0.1f;
            // Only towers asked for a spark get an inactive Spark child, and of those only the
            // rail tower gets a 0.1 animation on it.
            if (spark)
            {
                GameObject sparks = Inactive(Make("Spark", rangeObject));
                sparks.AddComponent<SpriteRenderer>().sprite = Art("spark");
                if (weaponClass == WeaponClass.TOWER_RAIL) sparks.AddComponent<Animator>().stateLength = 0.1f;
            }
            // Registering here fixes the order of the WeaponSpawner array and of the buy buttons.
            weapons.Add(tower);
            return tower;
        }

        /// <summary>
        /// Returns the behaviour component rather than the object, so callers can set its prefab
        /// fields. Every barrier gets a Skin child, a 0.4 collider and WeaponClick.
        /// </summary>
        T Barrier<T>(string name, WeaponClass weaponClass, int cost, int damage, float harm, float duration) where T : MonoBehaviour
        {
            GameObject barrier = Make(name, null, Constants.TAG_BARRIER);
            BarrierSpecs specs = barrier.AddComponent<BarrierSpecs>();
            specs.weaponClass = weaponClass;
            specs.skin = Make("Skin", barrier);
            specs.skin.AddComponent<SpriteRenderer>().sprite = Art(name.ToLower());
            specs.cost = cost;
            specs.damage = damage;
            specs.harmActionCoefficient = harm;
            specs.harmDuration = duration;
            T behavior = barrier.AddComponent<T>();
            barrier.AddComponent<CircleCollider2D>().radius = 0.4f;
            barrier.AddComponent<WeaponClick>();
            weapons.Add(barrier);
            return behavior;
        }

        void Enemy(EnemyType type, float speed, float health, int reward)
        {
            // The enemy is named after its type's enum name, with sprite enemy_ plus that name
            // lower-cased, such as enemy_slow_weak, and gets a 0.3 collider.
            GameObject enemy = Make(type.ToString(), null, Constants.TAG_ENEMY);
            enemy.AddComponent<SpriteRenderer>().sprite = Art("enemy_" + type.ToString().ToLower());
            enemy.AddComponent<MoveEnemy>().speed = speed;
            GotHitBehaviour hit = enemy.AddComponent<GotHitBehaviour>();
            hit.health = health;
            hit.reward = reward;
            enemy.AddComponent<EnemyDestructionDelegate>();
            enemy.AddComponent<CircleCollider2D>().radius = 0.3f;
            enemies.Add(enemy);
        }
    }
}
