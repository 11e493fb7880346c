/*
 * Runs a Unity main menu built from several canvases, tracked by the integer screen id in menu.
 * Start finds every canvas and control by name and stores them in the nested static holder
 * classes. It then wires each button to a delegate and reads PlayerPrefs to pick the first screen,
 * the game type, the collected keys, the music volume, the quality level and the language.
 * changeMenu cross-fades canvases through coroutines, while changeMenuInstant switches them at
 * once. Both rebuild the level-select panels from Manager.gameType, so SetGameType must run before
 * either opens level select. Update handles Escape, redraws achievements and mirrors the loading
 * flag.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Needs at least one AudioSource on the same GameObject, because Start takes the first one as the
/// click sound. It also needs the serialized LevelStar, Achievements, AchievementsActive and star
/// arrays filled in the Inspector.
/// </summary>
public class Menu : MonoBehaviour
{
    #region Constants

    private const float SCREEN_WIDTH = 1900f;
    private const float SCREEN_HEIGHT = 1200f;
    private const float SCREEN_RATIO = SCREEN_WIDTH / SCREEN_HEIGHT;

    /// <summary>
    /// Screen ids that menu takes and changeMenu compares against. Escape from QUIT returns to
    /// MAIN. DEVICECHOOSING has no Escape case, so pressing Escape on the device screen only resets
    /// page.
    /// </summary>
    private const int DEVICECHOOSING = -2;
    private const int QUIT = -1;
    private const int MAIN = 0;
    private const int GAMESELECT = 1;
    private const int LEVELSELECT = 2;
    private const int CREDITS = 3;
    private const int ACHIEVEMENT = 4;
    private const int ADMIN = 5;

    /// <summary>
    /// Duration of a full fade in seconds. Each frame the alpha moves by Time.deltaTime / 0.12. At
    /// 60 fps (deltaTime about 0.0167) the step is about 0.139, so going from 1 to 0 takes about 8
    /// frames.
    /// </summary>
    private const float FADING_COEF = 0.12f;
    private const bool ADMIN_MENU = false;

    #endregion Constants

    #region Fields

    #region private fields

    /// <summary>
    /// Index into Main.Flags (0 to 7) of the chosen language. Start reads it from Language.getLang,
    /// and it must stay in that range or the flag lookup throws.
    /// </summary>
    private int theLang;
    /// <summary>
    /// Level edited by the admin screen, kept between 1 and 30 by the arrow handlers. Every admin
    /// PlayerPrefs key is this number with a suffix: level 12 writes "12star", "12unlocked" and
    /// "12specialkey".
    /// </summary>
    private int adminLevelSelect = 1;
    private bool musicPlay = true;

    private bool upScale;
    private bool downScale;
    private bool loading;

    /// <summary>
    /// Stays -1 until a device is picked. SelectDevice stores 1 for the phone button and 0 for the
    /// tablet button.
    /// </summary>
    private int deviceType;

    /// <summary>
    /// Level-select page: 0 shows the first panel and 1 the second (Classic and Sandbox only). It
    /// is reset to 0 whenever level select opens or Escape is pressed.
    /// </summary>
    private int page;
    /// <summary>
    /// How many of the five key levels (4, 10, 12, 18, 25) have a key recorded in PlayerPrefs. It
    /// is counted once in Start and shown as "n/5" on the special button.
    /// </summary>
    private int keyNum;
    /// <summary>
    /// Id of the current screen, one of the constants above. Update's Escape handling,
    /// ShowAchievement and the music-canvas rule all read it.
    /// </summary>
    private int menu;
    /// <summary>
    /// 0 means no achievement is selected. A value from 1 to 7 selects AchievementGui.buttons[value
    /// - 1] and the text key "achievement" + value.
    /// </summary>
    private int selectedAchievement;

    private float screenRatio;
    private float heightCon;
    private float widthCon;

    /// <summary>
    /// First AudioSource on this GameObject, played only when a device is selected.
    /// </summary>
    private AudioSource click;
    private Canvas BackgroundCanvas, MusicCanvas, LoadingCanvas;

    /// <summary>
    /// One entry per level, so it needs 30 elements. SetGameType indexes it with i - 1 for levels 1
    /// to 30 and expects each entry to have an Image as child 0 and a Text as child 1.
    /// </summary>
    [SerializeField]
    private Image[] LevelStar;

    private Button musicButton, noMusicButton;

    /// <summary>
    /// Achievements and AchievementsActive need 7 sprites each, one per achievement button. star
    /// needs at least 5: index 4 is the Sandbox sprite, and other indexes come from the saved star
    /// value.
    /// </summary>
    [SerializeField]
    private Sprite[] Achievements, AchievementsActive, star;

    private Color guiColor;

    #endregion private fields

    #endregion Fields

    /// <summary>
    /// Builds the menu in one pass: lookups first, because every listener and later step reads the
    /// static holders, then listeners, then the state that PlayerPrefs decides. Every lookup goes
    /// through Transform.Find, so a renamed object in the scene makes this method throw a
    /// NullReferenceException.
    /// </summary>
    private void Start()
    {
        // Time.timeScale is global and survives scene loads. The fades step by Time.deltaTime,
        // which timeScale scales, so with a time scale of 0 no fade would ever finish. A
        // fixedDeltaTime of 0.005 gives 200 physics steps per second.
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.005f;

        // GameObject.Find only returns active objects, so each of these canvases must be active in
        // the scene when Start runs. changeMenuInstant later deactivates the ones not shown.
        BackgroundCanvas = GameObject.Find("BackgroundCanvas").GetComponent<Canvas>();

        // Each screen canvas goes into its holder class, and changeMenu, changeMenuInstant and the
        // lookups below all reach it through there.
        Main.canvas = GameObject.Find("MainCanvas").GetComponent<Canvas>();
        GameSelect.canvas = GameObject.Find("GameSelectMenu").GetComponent<Canvas>();
        Credits.canvas = GameObject.Find("CreditsCanvas").GetComponent<Canvas>();
        AchievementGui.canvas = GameObject.Find("AchievementCanvas").GetComponent<Canvas>();
        DeviceChoosing.canvas = GameObject.Find("DeviceChooseCanvas").GetComponent<Canvas>();
        LevelSelect.canvas = GameObject.Find("LevelSelectionCanvas").GetComponent<Canvas>();
        Admin.canvas = GameObject.Find("AdminCanvas").GetComponent<Canvas>();

        // MusicCanvas and LoadingCanvas sit over the screens and are toggled with Canvas.enabled
        // rather than faded. The quit canvas fades like the other screens.
        MusicCanvas = GameObject.Find("MusicCanvas").GetComponent<Canvas>();
        LoadingCanvas = GameObject.Find("LoadingCanvas").GetComponent<Canvas>();
        Quit.canvas = GameObject.Find("QuitCanvas").GetComponent<Canvas>();

        // Device buttons are direct children of the device canvas, found by the names "Phone" and
        // "Tablet".
        DeviceChoosing.phoneButton = ChildFind<Button>(DeviceChoosing.canvas, "Phone");
        DeviceChoosing.tabletButton = ChildFind<Button>(DeviceChoosing.canvas, "Tablet");

        // Both device buttons switch to MAIN with a fade and then save the choice: phone stores 1,
        // tablet stores 0. From the next start, the stored value skips this screen.
        DeviceChoosing.phoneButton.onClick.AddListener(delegate
        {
            changeMenu(MAIN);
            SelectDevice(1);
        });
        DeviceChoosing.tabletButton.onClick.AddListener(delegate
        {
            changeMenu(MAIN);
            SelectDevice(0);
        });

        Main.play = ChildFind<Button>(Main.canvas, "Play");
        Main.credits = ChildFind<Button>(Main.canvas, "Credits");
        Main.achievements = ChildFind<Button>(Main.canvas, "Achievements");

        // The array index is the language index passed to changeLang and Language.ChangeLang, so
        // the flags must stay in this order of child names.
        Main.Flags = new Button[8];
        Main.Flags[0] = ChildFind<Button>(Main.canvas, "en");
        Main.Flags[1] = ChildFind<Button>(Main.canvas, "tr");
        Main.Flags[2] = ChildFind<Button>(Main.canvas, "ge");
        Main.Flags[3] = ChildFind<Button>(Main.canvas, "ru");
        Main.Flags[4] = ChildFind<Button>(Main.canvas, "sp");
        Main.Flags[5] = ChildFind<Button>(Main.canvas, "fr");
        Main.Flags[6] = ChildFind<Button>(Main.canvas, "pq");
        Main.Flags[7] = ChildFind<Button>(Main.canvas, "ar");

        // With no stored "1star" value (GetInt default 0), the mode choice is skipped: the game
        // type is forced to Classic and scene "1" loads at once. Any nonzero value opens game
        // select instead.
        Main.play.onClick.AddListener(delegate
        {
            if (PlayerPrefs.GetInt("1star", 0) == 0)
            {
                SetGameType((int)Types.Classic);
                StartCoroutine(LoadAsyncScene("1"));
            }
            else
            {
                changeMenu(GAMESELECT);
            }
        });
        Main.credits.onClick.AddListener(
            delegate
            {
                changeMenu(CREDITS);
            }
        );
        Main.achievements.onClick.AddListener(
            delegate
            {
                changeMenu(ACHIEVEMENT);
            }
        );

        // Each flag passes its own array index as a literal, so the flag at Main.Flags[k] selects
        // language k.
        Main.Flags[0].onClick.AddListener(
            delegate
            {
                changeLang(0);
            }
        );
        Main.Flags[1].onClick.AddListener(
            delegate
            {
                changeLang(1);
            }
        );
        Main.Flags[2].onClick.AddListener(
            delegate
            {
                changeLang(2);
            }
        );
        Main.Flags[3].onClick.AddListener(
            delegate
            {
                changeLang(3);
            }
        );
        Main.Flags[4].onClick.AddListener(
            delegate
            {
                changeLang(4);
            }
        );
        Main.Flags[5].onClick.AddListener(
            delegate
            {
                changeLang(5);
            }
        );
        Main.Flags[6].onClick.AddListener(
            delegate
            {
                changeLang(6);
            }
        );
        Main.Flags[7].onClick.AddListener(
            delegate
            {
                changeLang(7);
            }
        );

        /*
         * ADMIN MENU
         */

        Main.admin = ChildFind<Button>(BackgroundCanvas, "AdminButton");

        // The admin button lives on BackgroundCanvas, not on the admin canvas. Start hides it near
        // the end, so the admin screen opens only if that button is made active again.
        Admin.cross = ChildFind<Button>(Admin.canvas, "Cross");
        Admin.left = ChildFind<Button>(Admin.canvas, "leftButton");
        Admin.right = ChildFind<Button>(Admin.canvas, "rightButton");
        Admin.leftMost = ChildFind<Button>(Admin.canvas, "leftMost");
        Admin.rightMost = ChildFind<Button>(Admin.canvas, "rightMost");
        Admin.keyGather = ChildFind<Button>(Admin.canvas, "keyGather");
        Admin.keyLost = ChildFind<Button>(Admin.canvas, "keyLost");

        // Opens the admin screen with the normal fade. The music canvas is disabled there by the
        // rule in changeMenu.
        Main.admin.onClick.AddListener(
            delegate
            {
                changeMenu(ADMIN);
            }
        );

        // The admin cross goes back to MAIN; nothing else saved on the admin screen is undone.
        Admin.cross.onClick.AddListener(
            delegate
            {
                changeMenu(MAIN);
            }
        );

        // Steps one level down, stopping at 1. Admin.levelText is assigned later in Start, which
        // works because this handler runs only on a click after Start has finished.
        Admin.left.onClick.AddListener(
            delegate
            {
                if (adminLevelSelect > 1)
                {
                    adminLevelSelect--;
                    Admin.levelText.text = "Level " + adminLevelSelect;
                    Admin.levelText.text = "Level " + adminLevelSelect;
                    // The key buttons are enabled only on levels 4, 10, 12, 18 and 25, the levels
                    // whose keys Start counts. Going from 5 to 4 enables them; going from 4 to 3
                    // disables them again.
                    Admin.keyGather.enabled = (
                        adminLevelSelect == 4 ||
                        adminLevelSelect == 10 ||
                        adminLevelSelect == 12 ||
                        adminLevelSelect == 18 ||
                        adminLevelSelect == 25);
                    Admin.keyLost.enabled = Admin.keyGather.enabled;
                }
            }
        );

        // Mirror of the left button, stepping up and stopping at 30, with the same rule for the
        // key buttons.
        Admin.right.onClick.AddListener(
            delegate
            {
                if (adminLevelSelect < 30)
                {
                    adminLevelSelect++;
                    Admin.levelText.text = "Level " + adminLevelSelect;
                    Admin.keyGather.enabled = (
                        adminLevelSelect == 4 ||
                        adminLevelSelect == 10 ||
                        adminLevelSelect == 12 ||
                        adminLevelSelect == 18 ||
                        adminLevelSelect == 25);
                    Admin.keyLost.enabled = Admin.keyGather.enabled;
                }
            }
        );

        // Level 1 is not a key level, so both key buttons are disabled directly instead of being
        // tested.
        Admin.leftMost.onClick.AddListener(
            delegate
            {
                adminLevelSelect = 1;
                Admin.levelText.text = "Level " + adminLevelSelect;
                Admin.keyGather.enabled = false;
                Admin.keyLost.enabled = false;
            }
        );

        // Level 30 is not a key level either, so the key buttons are disabled here as well.
        Admin.rightMost.onClick.AddListener(
            delegate
            {
                adminLevelSelect = 30;
                Admin.levelText.text = "Level " + adminLevelSelect;
                Admin.keyGather.enabled = false;
                Admin.keyLost.enabled = false;
            }
        );

        // Key state is an int under N + "specialkey": keyGather writes 1 and keyLost writes -1.
        // Start counts a key only when the value is not -1, and a missing entry reads as -1.
        // keyNum is computed only in Start, so changes show after the menu scene loads again.
        Admin.keyGather.onClick.AddListener(
            delegate
            {
                PlayerPrefs.SetInt(adminLevelSelect + "specialkey", 1);
            }
        );

        Admin.keyLost.onClick.AddListener(
            delegate
            {
                PlayerPrefs.SetInt(adminLevelSelect + "specialkey", -1);
            }
        );

        // Four admin buttons named "Star0" to "Star3", each writing its own index as the star
        // value of the admin level.
        Admin.starButtons = new Button[4];
        for (int i = 0; i < 4; i++)
        {
            // Copying i into temp gives each delegate its own variable. A C# for loop shares one
            // variable across iterations, so capturing i directly would make every star button
            // call changeStar(4).
            int temp = i;
            Admin.starButtons[temp] = ChildFind<Button>(Admin.canvas, "Star" + temp);
            Admin.starButtons[temp].onClick.AddListener(
                delegate
                {
                    changeStar(temp);
                }
            );
        }

        // Lock and Unlock write 0 or 1 under N + "unlocked" for the admin level. SetGameType and
        // LoadGame read that key.
        Admin.locking = ChildFind<Button>(Admin.canvas, "Lock");
        Admin.unlocking = ChildFind<Button>(Admin.canvas, "Unlock");
        Admin.deleteSave = ChildFind<Button>(Admin.canvas, "DeleteSave");
        Admin.overwriteSave = ChildFind<Button>(Admin.canvas, "OverwriteSave");

        Admin.locking.onClick.AddListener(
            delegate
            {
                UnlockGame(false);
            }
        );
        Admin.unlocking.onClick.AddListener(
            delegate
            {
                UnlockGame(true);
            }
        );
        // Both save buttons act on adminLevelSelect at the moment of the click. DeleteSave removes
        // the two strings and OverwriteSave writes them again.
        Admin.deleteSave.onClick.AddListener(
            delegate
            {
                DeleteSave();
            }
        );
        Admin.overwriteSave.onClick.AddListener(
            delegate
            {
                OverwriteSave();
            }
        );

        Admin.levelText = ChildFind<Text>(Admin.canvas, "LevelText");

        GameSelect.classic = ChildFind<Button>(GameSelect.canvas, "Classic");
        GameSelect.sandbox = ChildFind<Button>(GameSelect.canvas, "SandBox");
        GameSelect.special = ChildFind<Button>(GameSelect.canvas, "Special");
        GameSelect.cross = ChildFind<Button>(GameSelect.canvas, "Cross");

        // The special button's label is its child named "Text". Start fills it with the key count.
        GameSelect.specialButtonText = FindChild(GameSelect.canvas, "Special").transform.Find("Text").GetComponent<Text>();

        // Each mode button sets Manager.gameType before calling changeMenu, because changeMenu's
        // level-select branch picks panels and key icons from that value.
        GameSelect.classic.onClick.AddListener(
            delegate
            {
                SetGameType((int)Types.Classic);
                changeMenu(LEVELSELECT);
            }
        );
        GameSelect.sandbox.onClick.AddListener(
            delegate
            {
                SetGameType((int)Types.Sandbox);
                changeMenu(LEVELSELECT);
            }
        );
        GameSelect.special.onClick.AddListener(
               delegate
               {
                   SetGameType((int)Types.Special);
                   changeMenu(LEVELSELECT);
               }
           );
        GameSelect.cross.onClick.AddListener(
            delegate
            {
                changeMenu(MAIN);
            }
        );

        // Credits has only a close button, which returns to MAIN.
        Credits.cross = ChildFind<Button>(Credits.canvas, "Cross");

        Credits.cross.onClick.AddListener(
            delegate
            {
                changeMenu(MAIN);
            }
        );

        // Buttons are looked up by the names "0" to "6". Their array order is the index
        // ShowAchievement uses for the sprite arrays and succesfull.
        AchievementGui.buttons = new Button[7];
        AchievementGui.buttons[0] = ChildFind<Button>(AchievementGui.canvas, "0");
        AchievementGui.buttons[1] = ChildFind<Button>(AchievementGui.canvas, "1");
        AchievementGui.buttons[2] = ChildFind<Button>(AchievementGui.canvas, "2");
        AchievementGui.buttons[3] = ChildFind<Button>(AchievementGui.canvas, "3");
        AchievementGui.buttons[4] = ChildFind<Button>(AchievementGui.canvas, "4");
        AchievementGui.buttons[5] = ChildFind<Button>(AchievementGui.canvas, "5");
        AchievementGui.buttons[6] = ChildFind<Button>(AchievementGui.canvas, "6");
        AchievementGui.cross = ChildFind<Button>(AchievementGui.canvas, "Cross");

        AchievementGui.cross.onClick.AddListener(
            delegate
            {
                changeMenu(MAIN);
            }
        );

        // Text that ShowAchievement fills from the selected achievement every frame.
        AchievementGui.achievementText = ChildFind<Text>(AchievementGui.canvas, "AchievementText");

        // Button k selects achievement k + 1, because selectedAchievement keeps 0 for "nothing
        // selected"; for example button 0 passes 1.
        AchievementGui.buttons[0].onClick.AddListener(
            delegate
            {
                changeAchievement(1);
            }
        );
        AchievementGui.buttons[1].onClick.AddListener(
            delegate
            {
                changeAchievement(2);
            }
        );
        AchievementGui.buttons[2].onClick.AddListener(
            delegate
            {
                changeAchievement(3);
            }
        );
        AchievementGui.buttons[3].onClick.AddListener(
            delegate
            {
                changeAchievement(4);
            }
        );
        AchievementGui.buttons[4].onClick.AddListener(
            delegate
            {
                changeAchievement(5);
            }
        );
        AchievementGui.buttons[5].onClick.AddListener(
            delegate
            {
                changeAchievement(6);
            }
        );
        AchievementGui.buttons[6].onClick.AddListener(
            delegate
            {
                changeAchievement(7);
            }
        );

        // setMusic shows only one of these two buttons at a time: musicButton while sound is on,
        // noMusicButton while muted.
        musicButton = ChildFind<Button>(MusicCanvas, "MusicButton");
        noMusicButton = ChildFind<Button>(MusicCanvas, "NoMusicButton");

        // Clicking the visible musicButton mutes; clicking noMusicButton restores the saved
        // volume.
        musicButton.onClick.AddListener(
            delegate
            {
                setMusic(false);
            }
        );
        noMusicButton.onClick.AddListener(
            delegate
            {
                setMusic(true);
            }
        );

        Quit.yes = ChildFind<Button>(Quit.canvas, "YesButton");
        Quit.no = ChildFind<Button>(Quit.canvas, "NoButton");
        Quit.cross = ChildFind<Button>(Quit.canvas, "Cross");

        // PlayerPrefs.Save writes pending preference changes before the application quits.
        Quit.yes.onClick.AddListener(
            delegate
            {
                PlayerPrefs.Save();
                Application.Quit();
            }
        );

        // Both "No" and the cross close the quit prompt by fading back to MAIN.
        Quit.no.onClick.AddListener(
            delegate
            {
                changeMenu(MAIN);
            }
        );

        Quit.cross.onClick.AddListener(
            delegate
            {
                changeMenu(MAIN);
            }
        );

        // classic1 and classic2 hold the level boxes for Classic and Sandbox, pages 0 and 1;
        // special1 is the only Special page. They are toggled as GameObjects inside the
        // level-select canvas.
        LevelSelect.classic1 = FindChild(LevelSelect.canvas, "ClassicPage1");
        LevelSelect.classic2 = FindChild(LevelSelect.canvas, "ClassicPage2");
        LevelSelect.special1 = FindChild(LevelSelect.canvas, "SpecialPage1");
        LevelSelect.leftArrow = ChildFind<Button>(LevelSelect.canvas, "LeftArrow");
        LevelSelect.rightArrow = ChildFind<Button>(LevelSelect.canvas, "RightArrow");
        LevelSelect.cross = ChildFind<Button>(LevelSelect.canvas, "Cross");

        LevelSelect.leftArrow.onClick.AddListener(
            delegate
            {
                changePage(0);
            }
        );
        LevelSelect.rightArrow.onClick.AddListener(
            delegate
            {
                changePage(1);
            }
        );
        // Closing level select fades back to MAIN and calls changePage(0), so the first panel for
        // the current type is active again the next time the canvas appears.
        LevelSelect.cross.onClick.AddListener(
            delegate
            {
                changeMenu(MAIN);
                changePage(0);
            }
        );

        // Takes the first AudioSource component; with none on this GameObject, indexing the empty
        // array throws.
        click = GetComponents<AudioSource>()[0];

        guiColor = Color.white;

        // Load<int> with a default of -1: a first run has no "deviceType" key and shows the device
        // chooser, otherwise MAIN opens. The level_menu branch below can replace this choice.
        deviceType = Load<int>("deviceType", -1);
        if (deviceType == -1) changeMenuInstant(DEVICECHOOSING);
        else changeMenuInstant(MAIN);

        // Key icons are Images named "Key" inside level boxes 4, 10 and 12 on classic page 1 and
        // boxes 18 and 25 on page 2. Their array order matches the specialkey checks below.
        GameSelect.keys = new Image[5];
        GameSelect.keys[0] = LevelSelect.classic1.transform.Find("LevelBox4").transform.Find("Key").GetComponent<Image>();
        GameSelect.keys[1] = LevelSelect.classic1.transform.Find("LevelBox10").transform.Find("Key").GetComponent<Image>();
        GameSelect.keys[2] = LevelSelect.classic1.transform.Find("LevelBox12").transform.Find("Key").GetComponent<Image>();
        GameSelect.keys[3] = LevelSelect.classic2.transform.Find("LevelBox18").transform.Find("Key").GetComponent<Image>();
        GameSelect.keys[4] = LevelSelect.classic2.transform.Find("LevelBox25").transform.Find("Key").GetComponent<Image>();

        // A first run stores volume 1 under "music", so later reads of that key find a value.
        if (PlayerPrefs.HasKey("music")) Music.SetVolume(PlayerPrefs.GetFloat("music", 1f));
        else
        {
            Music.SetVolume(1f);
            PlayerPrefs.SetFloat("music", 1f);
        }

        // Quality level 5 is the default on a first run. A stored value is applied with the
        // expensive-changes flag set to true.
        if (PlayerPrefs.HasKey("quality")) QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("quality"), true);
        else
        {
            QualitySettings.SetQualityLevel(5);
            PlayerPrefs.SetInt("quality", 5);
        }

        // The seven results are computed once per scene load. ShowAchievement greys out each
        // button whose entry is false.
        AchievementGui.succesfull = new bool[] { true, true, true, true, true, true, true };
        AchievementGui.succesfull[0] = Achievement.Achievement0();
        AchievementGui.succesfull[1] = Achievement.Achievement1();
        AchievementGui.succesfull[2] = Achievement.Achievement2();
        AchievementGui.succesfull[3] = Achievement.Achievement3();
        AchievementGui.succesfull[4] = Achievement.Achievement4();
        AchievementGui.succesfull[5] = Achievement.Achievement5();
        AchievementGui.succesfull[6] = Achievement.Achievement6();

        // A stored "level_menu" of 1, 2 or 3 opens level select directly in Classic, Sandbox or
        // Special, replacing the screen chosen above. The key is reset to 0 first, so the next
        // load starts normally. Any other value keeps the earlier choice.
        if (PlayerPrefs.GetInt("level_menu") == 1)
        {
            PlayerPrefs.SetInt("level_menu", 0);
            SetGameType((int)Types.Classic);
            changeMenuInstant(LEVELSELECT);
        }
        else if (PlayerPrefs.GetInt("level_menu") == 2)
        {
            PlayerPrefs.SetInt("level_menu", 0);
            SetGameType((int)Types.Sandbox);
            changeMenuInstant(LEVELSELECT);
        }
        else if (PlayerPrefs.GetInt("level_menu") == 3)
        {
            PlayerPrefs.SetInt("level_menu", 0);
            SetGameType((int)Types.Special);
            changeMenuInstant(LEVELSELECT);
        }

        // Each held key adds one to keyNum and turns its icon white. For example, keys stored for
        // levels 4, 12 and 25 give keyNum 3.
        if (PlayerPrefs.GetInt("4specialkey", -1) != -1) { keyNum++; GameSelect.keys[0].color = Color.white; }
        if (PlayerPrefs.GetInt("10specialkey", -1) != -1) { keyNum++; GameSelect.keys[1].color = Color.white; }
        if (PlayerPrefs.GetInt("12specialkey", -1) != -1) { keyNum++; GameSelect.keys[2].color = Color.white; }
        if (PlayerPrefs.GetInt("18specialkey", -1) != -1) { keyNum++; GameSelect.keys[3].color = Color.white; }
        if (PlayerPrefs.GetInt("25specialkey", -1) != -1) { keyNum++; GameSelect.keys[4].color = Color.white; }
        // The special mode can be picked only when all five keys are held; with 3 keys the button
        // stays non-interactable.
        GameSelect.special.interactable = (keyNum >= 5);
        // Hides the admin entry point on every load; see the admin button lookup above.
        Main.admin.gameObject.SetActive(false);
        // Label is the translated "special" text followed by the count, e.g. "… 3/5".
        GameSelect.specialButtonText.text = Language.t("special") + " " + keyNum + "/5";

        // Only the current language's flag is set white here. The other flags keep their scene
        // colour until changeLang dims them to half alpha.
        theLang = Language.getLang();
        Main.Flags[theLang].image.color = Color.white;
    }
    /// <summary>
    /// Runs the Escape back action, the achievement redraw and the loading overlay every frame.
    /// </summary>
    private void Update()
    {
        // Escape stops every running coroutine, including fades and any LoadAsyncScene loop (the
        // AsyncOperation itself keeps running), then fades to the parent screen: level select goes
        // back to game select, main opens the quit prompt, and the other listed screens return to
        // main.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            StopAllCoroutines();

            switch (menu)
            {
                case QUIT:
                    changeMenu(MAIN);
                    break;
                case MAIN:
                    changeMenu(QUIT);
                    break;
                case GAMESELECT:
                    changeMenu(MAIN);
                    break;
                case LEVELSELECT:
                    changeMenu(GAMESELECT);
                    break;
                case CREDITS:
                    changeMenu(MAIN);
                    break;
                case ACHIEVEMENT:
                    changeMenu(MAIN);
                    break;
                case ADMIN:
                    changeMenu(MAIN);
                    break;
            }
            // Only the field is reset; the panels are rebuilt the next time level select opens
            // through changeMenu.
            page = 0;
        }

        // Called every frame, but it does nothing unless the achievement screen is current.
        ShowAchievement();

        // loading is only ever set to true in this class, so once a scene load starts the overlay
        // stays until the new scene replaces this one.
        LoadingCanvas.enabled = loading;
    }

    /// <summary>
    /// Plays the click, keeps the choice for this session and stores it so Start skips the device
    /// screen next time.
    /// </summary>
    public void SelectDevice(int device)
    {
        click.Play();
        deviceType = device;
        PlayerPrefs.SetInt("deviceType", device);
    }

    /// <summary>
    /// set true shows musicButton and restores the saved volume; set false stores the current
    /// volume and writes 0. For example, at volume 0.7 muting stores 0.7 and sets 0, and unmuting
    /// reads 0.7 back.
    /// </summary>
    public void setMusic(bool set)
    {
        musicPlay = set;
        musicButton.gameObject.SetActive(set);
        noMusicButton.gameObject.SetActive(!set);
        if (set)
        {
            // If "saved_music" was never written, GetFloat returns 0, so unmuting then leaves the
            // volume at 0.
            PlayerPrefs.SetFloat("music", PlayerPrefs.GetFloat("saved_music"));
            Music.SetVolume(PlayerPrefs.GetFloat("saved_music"));
        }
        else
        {
            // The current volume must be saved before it is set to 0, or the restore value would
            // be lost.
            PlayerPrefs.SetFloat("saved_music", Music.GetVolume());
            Music.SetVolume(0f);
            PlayerPrefs.SetFloat("music", 0f);
        }
    }

    /// <summary>
    /// Rewrites each of the seven button sprites, the grey tint of unearned ones and the
    /// description text while the achievement screen is current.
    /// </summary>
    private void ShowAchievement()
    {
        if (menu == ACHIEVEMENT)
        {
            for (int i = 0; i <= 6; i++)
            {
                // With selectedAchievement 3, button 2 gets AchievementsActive[2] and every other
                // button gets Achievements[i]. With 0, no button matches, so all use the normal
                // sprite.
                if (selectedAchievement - 1 == i)
                    AchievementGui.buttons[i].image.sprite = AchievementsActive[i];
                else
                    AchievementGui.buttons[i].image.sprite = Achievements[i];

                // The grey tint is applied every frame to unearned buttons; earned buttons keep
                // their colour.
                if (!AchievementGui.succesfull[i])
                    AchievementGui.buttons[i].image.color = new Color(0.5f, 0.5f, 0.5f);
            }
            // The text is blank until an achievement is chosen; otherwise it is the translation of
            // "achievement" plus the number, e.g. "achievement3".
            if (selectedAchievement != 0)
            {
                AchievementGui.achievementText.text = Language.t("achievement" + selectedAchievement);
            }
            else
            {
                AchievementGui.achievementText.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Only stores the selection; ShowAchievement shows it on the next Update.
    /// </summary>
    public void changeAchievement(int theAchievement)
    {
        selectedAchievement = theAchievement;
    }

    /// <summary>
    /// Shows at most one panel: classic1 for a non-Special type on page 0, classic2 for a
    /// non-Special type on page 1, and special1 for Special on page 0. The arrows pass 0 and 1
    /// directly, so pages are absolute numbers, not steps.
    /// </summary>
    public void changePage(int page_)
    {
        page = page_;

        LevelSelect.classic1.SetActive(Manager.gameType != (int)Types.Special && page == 0);
        LevelSelect.classic2.SetActive(Manager.gameType != (int)Types.Special && page == 1);
        LevelSelect.special1.SetActive(Manager.gameType == (int)Types.Special && page == 0);
    }

    /// <summary>
    /// Dims every flag to half alpha, then makes the chosen one opaque, so exactly one flag stands
    /// out. The same index goes to Language.ChangeLang and must be 0 to 7.
    /// </summary>
    public void changeLang(int Lang)
    {
        theLang = Lang;
        for (int i = 0; i < Main.Flags.Length; i++)
        {
            Main.Flags[i].image.color = new Color(1f, 1f, 1f, 0.5f);
        }
        Main.Flags[Lang].image.color = Color.white;
        Language.ChangeLang(Lang);
    }

    /// <summary>
    /// Writes the value (0 to 3 from the admin star buttons) under N + "star" for the admin level.
    /// SetGameType later uses it as an index into star.
    /// </summary>
    public void changeStar(int star)
    {
        PlayerPrefs.SetInt(adminLevelSelect + "star", star);
    }

    /// <summary>
    /// Starts exactly one fade per canvas: in when its id equals the target, out otherwise. The
    /// parameter menu hides the field of the same name inside this method.
    /// </summary>
    private void SetCanvas(int menuNo, int menu, Canvas canvas)
    {
        if (menu == menuNo)
        {
            StartCoroutine(CanvasGoAlive(canvas));
        }
        else
        {
            StartCoroutine(CanvasFadeAway(canvas));
        }
    }

    /// <summary>
    /// Switches GameObjects directly with no fade. It does not stop coroutines or touch any
    /// CanvasGroup alpha, so a canvas shown here appears at whatever alpha it already has. Start
    /// uses it for the first screen.
    /// </summary>
    public void changeMenuInstant(int _menu)
    {
        menu = _menu;

        DeviceChoosing.canvas.gameObject.SetActive(_menu == DEVICECHOOSING);
        Quit.canvas.gameObject.SetActive(_menu == QUIT);
        Main.canvas.gameObject.SetActive(_menu == MAIN);
        GameSelect.canvas.gameObject.SetActive(_menu == GAMESELECT);
        LevelSelect.canvas.gameObject.SetActive(_menu == LEVELSELECT);
        Credits.canvas.gameObject.SetActive(_menu == CREDITS);
        AchievementGui.canvas.gameObject.SetActive(_menu == ACHIEVEMENT);
        Admin.canvas.gameObject.SetActive(_menu == ADMIN);
        
        // The music canvas is hidden on level select and admin and shown on every other screen.
        MusicCanvas.enabled = (menu != LEVELSELECT && menu != ADMIN);

        // Opening level select clears all three panels, resets to page 0 and then turns on the
        // first panel of the current game type.
        if (menu == LEVELSELECT)
        {
            LevelSelect.classic1.SetActive(false);
            LevelSelect.classic2.SetActive(false);
            LevelSelect.special1.SetActive(false);

            page = 0;

            // Classic shows the five key icons and Sandbox hides them. Special shows only special1
            // and leaves the icons as they are, since they sit on the hidden classic pages. Any
            // other gameType value leaves all panels off.
            switch (Manager.gameType)
            {
                case (int)Types.Classic:
                    GameSelect.keys[0].enabled = true;
                    GameSelect.keys[1].enabled = true;
                    GameSelect.keys[2].enabled = true;
                    GameSelect.keys[3].enabled = true;
                    GameSelect.keys[4].enabled = true;
                    LevelSelect.classic1.SetActive(true);
                    break;
                case (int)Types.Sandbox:
                    GameSelect.keys[0].enabled = false;
                    GameSelect.keys[1].enabled = false;
                    GameSelect.keys[2].enabled = false;
                    GameSelect.keys[3].enabled = false;
                    GameSelect.keys[4].enabled = false;
                    LevelSelect.classic1.SetActive(true);
                    break;
                case (int)Types.Special:
                    LevelSelect.special1.SetActive(true);
                    break;

            }
        }
    }

    /// <summary>
    /// Fades from the current screen to _menu. Every canvas gets one coroutine: the target fades in
    /// and all others fade out.
    /// </summary>
    public void changeMenu(int _menu)
    {
        // Stops fades left from an earlier switch so they do not keep fighting the new ones. The
        // new coroutines continue from each canvas's current alpha, so a half-faded canvas resumes
        // from where it stopped.
        StopAllCoroutines();
        menu = _menu;

        SetCanvas(DEVICECHOOSING, _menu, DeviceChoosing.canvas);
        SetCanvas(QUIT, _menu, Quit.canvas);
        SetCanvas(MAIN, _menu, Main.canvas);
        SetCanvas(GAMESELECT, _menu, GameSelect.canvas);
        SetCanvas(LEVELSELECT, _menu, LevelSelect.canvas);
        SetCanvas(CREDITS, _menu, Credits.canvas);
        SetCanvas(ACHIEVEMENT, _menu, AchievementGui.canvas);
        SetCanvas(ADMIN, _menu, Admin.canvas);

        // Same music-canvas rule as changeMenuInstant.
        MusicCanvas.enabled = (menu != LEVELSELECT && menu != ADMIN);

        // Same panel reset as changeMenuInstant; the two copies must change together to keep both
        // kinds of switch consistent.
        if (menu == LEVELSELECT)
        {
            LevelSelect.classic1.SetActive(false);
            LevelSelect.classic2.SetActive(false);
            LevelSelect.special1.SetActive(false);

            page = 0;

            switch (Manager.gameType)
            {
                case (int)Types.Classic:
                    GameSelect.keys[0].enabled = true;
                    GameSelect.keys[1].enabled = true;
                    GameSelect.keys[2].enabled = true;
                    GameSelect.keys[3].enabled = true;
                    GameSelect.keys[4].enabled = true;
                    LevelSelect.classic1.SetActive(true);
                    break;
                case (int)Types.Sandbox:
                    GameSelect.keys[0].enabled = false;
                    GameSelect.keys[1].enabled = false;
                    GameSelect.keys[2].enabled = false;
                    GameSelect.keys[3].enabled = false;
                    GameSelect.keys[4].enabled = false;
                    LevelSelect.classic1.SetActive(true);
                    break;
                case (int)Types.Special:
                    LevelSelect.special1.SetActive(true);
                    break;


            }
        }
    }

    /// <summary>
    /// Needs a CanvasGroup on the canvas. It lowers alpha by Time.deltaTime / FADING_COEF each
    /// frame until alpha reaches 0 or below. A canvas already at alpha 0 skips the loop and is
    /// deactivated without waiting a frame.
    /// </summary>
    private IEnumerator CanvasFadeAway(Canvas canvas)
    {
        CanvasGroup group = canvas.GetComponent<CanvasGroup>();
        while (group.alpha > 0)
        {
            group.alpha -= Time.deltaTime / FADING_COEF;
            yield return null;
        }
        // Deactivating after the fade stops a transparent canvas from still receiving clicks.
        canvas.gameObject.SetActive(false);
    }

    /// <summary>
    /// Needs a CanvasGroup on the canvas. It raises alpha each frame until alpha reaches 1; from 0
    /// at 60 fps this takes about 8 frames.
    /// </summary>
    private IEnumerator CanvasGoAlive(Canvas canvas)
    {
        CanvasGroup group = canvas.GetComponent<CanvasGroup>();
        // The object is activated before the loop, since an inactive canvas would not be drawn
        // while its alpha rises.
        canvas.gameObject.SetActive(true);
        while (group.alpha < 1)
        {
            group.alpha += Time.deltaTime / FADING_COEF;
            yield return null;
        }
    }

    /// <summary>
    /// Loads level_ as a scene name only if its "unlocked" value is nonzero or the level is "1", so
    /// level 1 is always playable. A locked level does nothing.
    /// </summary>
    public void LoadGame(string level_)
    {
        if (PlayerPrefs.GetInt(level_ + "unlocked", 0) != 0 || level_ == "1") StartCoroutine(LoadAsyncScene(level_));
    }

    /// <summary>
    /// Stores the type, shows the first panel for it, then restyles all 30 level entries. The
    /// classic or special panel is chosen here as well as in changeMenu, so the right one is ready
    /// even before level select opens.
    /// </summary>
    public void SetGameType(int theType)
    {
        Manager.gameType = theType;
        LevelSelect.classic1.SetActive(Manager.gameType != (int)Types.Special);
        LevelSelect.classic2.SetActive(false);
        LevelSelect.special1.SetActive(Manager.gameType == (int)Types.Special);

        // Runs for levels 1 to 30 inclusive, reading LevelStar[0] to LevelStar[29].
        for (int i = 1; i <= 30; i++)
        {
            // A level with no stored "unlocked" value, other than level 1, is drawn at alpha 0.2
            // with its outline and shadow off.
            if (PlayerPrefs.GetInt(i + "unlocked", 0) == 0 && i != 1)
            {
                LevelStar[i - 1].color = new Color(1f, 1f, 1f, 0.2f);
                LevelStar[i - 1].transform.GetChild(0).GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);
                LevelStar[i - 1].transform.GetChild(1).GetComponent<Text>().color = new Color(1f, 1f, 1f, 0.2f);
                LevelStar[i - 1].GetComponentInChildren<Outline>().enabled = false;
                LevelStar[i - 1].GetComponentInChildren<Shadow>().enabled = false;
            }

            // Classic and Special show the sprite chosen by the saved star value (default 0); for
            // example "7star" = 2 gives star[2] on entry 6.
            if (Manager.gameType != (int)Types.Sandbox)
            {
                LevelStar[i - 1].transform.GetChild(0).GetComponent<Image>().sprite = star[PlayerPrefs.GetInt(i + "star")];
            }
            
            // Sandbox always shows star[4], whatever is saved.
            if (Manager.gameType == (int)Types.Sandbox)
            {
                LevelStar[i - 1].transform.GetChild(0).GetComponent<Image>().sprite = star[4];
            }
        }
    }

    /// <summary>
    /// Writes 1 or 0 under the admin level's "unlocked" key. The change shows the next time
    /// SetGameType runs.
    /// </summary>
    public void UnlockGame(bool isSet)
    {
        if (isSet)
            PlayerPrefs.SetInt(adminLevelSelect + "unlocked", 1);
        else
            PlayerPrefs.SetInt(adminLevelSelect + "unlocked", 0);
    }

    /// <summary>
    /// Rewrites both saved strings of the admin level through Saving.
    /// </summary>
    public void OverwriteSave()
    {
        Saving(adminLevelSelect);
    }

    /// <summary>
    /// Removes both saved strings of the admin level, the same two keys that Saving writes.
    /// </summary>
    public void DeleteSave()
    {
        PlayerPrefs.DeleteKey("snap" + adminLevelSelect);
        PlayerPrefs.DeleteKey("beam" + adminLevelSelect);
    }

    /// <summary>
    /// Starts loading the scene named i and sets loading on every frame until isDone is true;
    /// Update copies the flag onto LoadingCanvas. Scene activation is not held back, so the new
    /// scene takes over as soon as it is ready.
    /// </summary>
    private IEnumerator LoadAsyncScene(string i)
    {
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(i);

        while (!asyncLoad.isDone)
        {
            loading = true;
            yield return null;
        }
    }

    /// <summary>
    /// For levels 1 to 30, writes a fixed pair of strings under "snap" + N and "beam" + N,
    /// replacing any stored value. Any other number writes nothing. The strings are stored exactly
    /// as they appear here.
    /// </summary>
    private void Saving(int level)
    {
        // Each case writes its snap key and then its beam key, so a level's two strings are always
        // replaced together, matching DeleteSave, which removes both.
        switch (level)
        {
            case 1:
                PlayerPrefs.SetString("snap1", "0,-1,-0.5:1,1.5,-0.5:");
                PlayerPrefs.SetString("beam1", "1,0,-2.5,-0.5,0,0,-4,-0.5,True:0,1,0.25,-0.5,0,0,1,True:2,2,2.75,-0.5,0,1,4,-0.5,True:");
                break;
            case 2:
                PlayerPrefs.SetString("snap2", "0,-3,-0.5:1,0,-0.5:2,3,-0.5:3,4.5,2:4,1.5,2:5,-1.5,2:6,-4.5,2:");
                PlayerPrefs.SetString("beam2", "1,0,-4.5,-0.5,0,0,-6,-0.5,True:0,1,-1.5,-0.5,0,0,1,True:0,2,1.5,-0.5,0,1,2,True:2,3,4.5,-0.5,0,2,6,-0.5,True:1,4,5.25,0.75,0,3,6,-0.5,False:0,5,3.75,0.75,0,3,2,False:0,6,2.25,0.75,0,2,4,False:0,7,0.75,0.75,0,4,1,False:0,8,-0.75,0.75,0,1,5,False:0,9,-2.25,0.75,0,5,0,False:0,10,-3.75,0.75,0,0,6,False:2,11,-5.25,0.75,0,6,-6,-0.5,False:0,12,-3,2,0,6,5,False:0,13,0,2,0,5,4,False:0,14,3,2,0,4,3,False:");
                break;
            case 3:
                PlayerPrefs.SetString("snap3", "0,-4.5,-0.5:1,-1.5,-0.5:2,1.5,-0.5:3,4.5,-0.5:4,0.5,-3:5,-1,-5.5:6,2,-5.5:");
                PlayerPrefs.SetString("beam3", "1,0,-5.75,-0.5,0,0,-7,-0.5,True:1,1,-5.75,-1.25,0,0,-7,-2,False:0,2,-3,-0.5,0,0,1,True:0,3,0,-0.5,0,1,2,True:0,4,3,-0.5,0,2,3,True:2,5,5.75,-0.5,0,3,7,-0.5,True:1,6,5.75,-1.25,0,3,7,-2,False:0,7,1,-1.75,0,2,4,False:0,8,-0.5,-1.75,0,4,1,False:0,9,-0.25,-4.25,0,4,5,False:0,10,0.5,-5.5,0,5,6,False:0,11,1.25,-4.25,0,6,4,False:");
                break;
            case 4:
                PlayerPrefs.SetString("snap4", "0,-5.5,-0.5:1,5.5,-0.5:2,-3.5,-2:3,3,-2:4,-2.5,-0.5:5,2.5,-0.5:6,0,-0.5:7,0,-2:");
                PlayerPrefs.SetString("beam4", "1,0,-7,-0.5,0,0,-8.5,-0.5,True:1,1,7,-0.5,0,1,8.5,-0.5,True:1,2,-2.75,-3.25,0,2,-2,-4.5,True:1,3,2,-3.25,0,3,1,-4.5,True:0,4,-4,-0.5,0,0,4,True:0,5,-4.5,-1.25,0,0,2,True:0,6,-3,-1.25,0,2,4,True:0,7,4.25,-1.25,0,3,1,True:0,8,4,-0.5,0,1,5,True:0,9,1.25,-0.5,0,5,6,True:0,10,-1.25,-0.5,0,6,4,True:0,11,2.75,-1.25,0,3,5,True:0,12,1.5,-2,0,3,7,True:0,13,0,-1.25,0,6,7,True:2,14,-1,-3.25,0,7,-2,-4.5,True:0,15,-1.25,-1.25,0,7,4,True:2,16,0.5,-3.25,0,7,1,-4.5,True:");
                break;
            case 5:
                PlayerPrefs.SetString("snap5", "0,-5.5,-0.5:1,-2.5,-0.5:2,5.5,-0.5:3,2.5,-0.5:4,0,-0.5:5,7,2:6,4,2:7,1.5,2:8,-1,2:9,-4,2:10,-7,2:");
                PlayerPrefs.SetString("beam5", "1,0,7.75,0.75,0,5,8.5,-0.5,False:0,1,6.25,0.75,0,5,2,False:0,2,4.75,0.75,0,2,6,False:0,3,3.25,0.75,0,6,3,False:0,4,2,0.75,0,3,7,False:0,5,0.75,0.75,0,7,4,False:0,6,-0.5,0.75,0,4,8,False:0,7,-1.75,0.75,0,8,1,False:0,8,-3.25,0.75,0,1,9,False:0,9,-4.75,0.75,0,9,0,False:0,10,-6.25,0.75,0,0,10,False:2,11,-7.75,0.75,0,10,-8.5,-0.5,False:0,12,-5.5,2,1,10,9,False:0,13,-2.5,2,1,9,8,False:0,14,0.25,2,1,8,7,False:0,15,2.75,2,1,7,6,False:0,16,5.5,2,1,6,5,False:1,17,-7,-0.5,0,0,-8.5,-0.5,True:0,18,-4,-0.5,0,0,1,True:0,19,-1.25,-0.5,0,1,4,True:0,20,1.25,-0.5,0,4,3,True:0,21,4,-0.5,0,3,2,True:2,22,7,-0.5,0,2,8.5,-0.5,True:");
                break;
            case 6:
                PlayerPrefs.SetString("snap6", "0,-8,-0.5:1,-5,-0.5:2,-2,-0.5:3,1,-0.5:4,8,-0.5:5,5.5,-0.5:6,3,-0.5:7,3,-2.5:8,5.5,-2.5:9,-3.5,-2.5:10,-6,-2.5:");
                PlayerPrefs.SetString("beam6", "2,0,2.75,-3.5,1,7,2.5,-4.5,False:0,1,4.25,-2.5,1,7,8,False:2,2,5.75,-3.5,1,8,6,-4.5,False:0,3,6.75,-1.5,1,8,4,False:1,4,-3.25,-3.5,1,9,-3,-4.5,False:1,5,-6.25,-3.5,1,10,-6.5,-4.5,False:0,6,-4.75,-2.5,1,9,10,False:0,7,-7,-1.5,0,0,10,False:0,8,-5.5,-1.5,0,10,1,False:0,9,-4.25,-1.5,0,1,9,False:0,10,-2.75,-1.5,0,9,2,False:0,11,3,-1.5,0,7,6,False:0,12,4.25,-1.5,0,6,8,False:0,13,5.5,-1.5,0,8,5,False:0,14,2,-1.5,0,3,7,False:1,15,-9.5,-0.5,1,0,-11,-0.5,True:0,16,-0.5,-0.5,1,2,3,True:0,17,-6.5,-0.5,0,0,1,True:0,18,-3.5,-0.5,0,1,2,True:0,19,2,-0.5,0,3,6,True:0,20,4.25,-0.5,0,6,5,True:0,21,6.75,-0.5,1,5,4,True:2,22,9.5,-0.5,1,4,11,-0.5,True:");
                break;
            case 7:
                PlayerPrefs.SetString("snap7", "0,-10,-0.5:1,-7,-0.5:2,-4,-0.5:3,-1,-0.5:4,2,-0.5:5,5,-0.5:6,8,-0.5:7,10.5,-0.5:8,-10,-3.5:9,-7,-3.5:10,-4,-3.5:11,-1,-3.5:12,2,-3.5:13,5,-3.5:14,8,-3.5:15,10.5,-3.5:");
                PlayerPrefs.SetString("beam7", "0,0,-10,-2,0,0,8,False:0,1,-7,-2,0,1,9,False:0,2,-4,-2,0,2,10,False:0,3,-1,-2,0,3,11,False:0,4,2,-2,0,4,12,False:0,5,5,-2,0,5,13,False:0,6,8,-2,0,6,14,False:0,7,10.5,-2,0,7,15,False:1,8,11.75,-0.5,0,7,13,-0.5,True:0,9,9.25,-0.5,0,7,6,True:0,10,6.5,-0.5,0,6,5,True:0,11,3.5,-0.5,0,5,4,True:0,12,0.5,-0.5,0,4,3,True:0,13,-2.5,-0.5,0,3,2,True:0,14,-5.5,-0.5,0,2,1,True:0,15,-8.5,-0.5,0,1,0,True:2,16,-11.5,-0.5,0,0,-13,-0.5,True:");
                break;
            case 8:
                PlayerPrefs.SetString("snap8", "0,-8,-0.5:1,-6,-0.5:2,-3,-0.5:3,0,-0.5:4,3,-0.5:5,6,-0.5:6,8,-0.5:7,-9.5,2:8,-4.5,2:9,-1.5,2:10,1.5,2:11,4.5,2:12,9.5,2:");
                PlayerPrefs.SetString("beam8", "1,0,-10.25,0.75,0,7,-11,-0.5,False:0,1,-8.75,0.75,0,7,0,False:0,2,-5.25,0.75,0,1,8,False:0,3,-3.75,0.75,0,8,2,False:0,4,-2.25,0.75,0,2,9,False:0,5,-0.75,0.75,0,9,3,False:0,6,0.75,0.75,0,3,10,False:0,7,2.25,0.75,0,10,4,False:0,8,-3,2,0,9,8,False:2,9,-0.75,2.25,0,9,0,2.5,False:1,10,0.75,2.25,0,10,0,2.5,False:0,11,3.75,0.75,0,4,11,False:0,12,5.25,0.75,0,11,5,False:0,13,3,2,0,10,11,False:2,14,6.5,1,0,5,7,2.5,False:1,15,7.5,1,0,6,7,2.5,False:0,16,8.75,0.75,0,6,12,False:2,17,10.25,0.75,0,12,11,-0.5,False:1,18,-7.5,1,0,0,-7,2.5,False:1,19,-6.5,1,0,1,-7,2.5,False:2,20,5.75,2.25,0,11,7,2.5,False:1,21,8.25,2.25,0,12,7,2.5,False:2,22,-8.25,2.25,1,7,-7,2.5,False:1,23,-5.75,2.25,1,8,-7,2.5,False:0,24,0,2,1,9,10,False:1,25,9.5,-0.5,0,6,11,-0.5,True:0,26,7,-0.5,0,6,5,True:0,27,4.5,-0.5,0,5,4,True:0,28,1.5,-0.5,0,4,3,True:0,29,-1.5,-0.5,0,3,2,True:0,30,-4.5,-0.5,0,2,1,True:0,31,-7,-0.5,0,1,0,True:2,32,-9.5,-0.5,0,0,-11,-0.5,True:");
                break;
            case 9:
                PlayerPrefs.SetString("snap9", "0,-8.5,-0.5:1,-5.5,-0.5:2,-2.5,-0.5:3,0.5,-0.5:4,3.5,-0.5:5,8.5,-0.5:6,5.5,-0.5:7,7,2:8,4,2:9,1.5,2:10,-6.5,1.5:11,-4,1.5:12,-1,2:");
                PlayerPrefs.SetString("beam9", "1,0,-9.75,-1.5,1,0,-11,-2.5,False:0,1,7.75,0.75,0,5,7,False:0,2,6.25,0.75,0,7,6,False:0,3,5.5,2,0,7,8,False:0,4,4.75,0.75,0,8,6,False:0,5,3.75,0.75,0,8,4,False:0,6,2.5,0.75,0,4,9,False:0,7,1,0.75,0,9,3,False:0,8,2.75,2,0,9,8,False:0,9,-7.5,0.5,0,0,10,False:0,10,-6,0.5,0,10,1,False:0,11,-5.25,1.5,0,10,11,False:0,12,-3.25,0.5,0,11,2,False:0,13,-4.75,0.5,0,11,1,False:0,14,-1.75,0.75,0,2,12,False:0,15,-0.25,0.75,0,12,3,False:0,16,-2.5,1.75,0,11,12,False:0,17,0.25,2,0,12,9,False:2,18,0.75,2.25,0,9,0,2.5,False:1,19,-0.5,2.25,0,12,0,2.5,False:2,20,9.75,-1.5,1,5,11,-2.5,False:1,21,-9.75,-0.5,1,0,-11,-0.5,True:0,22,-7,-0.5,0,0,1,True:0,23,-4,-0.5,0,1,2,True:0,24,-1,-0.5,0,2,3,True:0,25,2,-0.5,0,3,4,True:0,26,4.5,-0.5,0,4,6,True:0,27,7,-0.5,0,6,5,True:2,28,9.75,-0.5,1,5,11,-0.5,True:");
                break;
            case 10:
                PlayerPrefs.SetString("snap10", "0,-7,-0.5:1,-3,-0.5:2,1,-0.5:3,7,-0.5:4,-8.5,1.5:5,4,-0.5:6,3,2:7,-4.5,2:8,7,2:9,-0.5,1.5:");
                PlayerPrefs.SetString("beam10", "2,0,9,-1.25,2,3,11,-2,False:2,1,9,0.25,2,3,11,1,False:0,2,-7.75,0.5,1,4,0,False:1,3,-9,-0.5,2,0,-11,-0.5,True:0,4,-5,-0.5,2,0,1,True:0,5,-1,-0.5,2,1,2,True:2,6,9,-0.5,2,3,11,-0.5,True:2,7,-9,-1.25,2,0,-11,-2,False:0,8,2.5,-0.5,1,2,5,True:0,9,5.5,-0.5,1,5,3,True:0,10,2,0.75,2,2,6,False:0,11,3.5,0.75,2,6,5,False:0,12,-3.75,0.75,2,7,1,False:0,13,-5.75,0.75,2,7,0,False:0,14,-6.5,1.75,2,7,4,False:1,15,9,1.5,2,8,11,1,False:0,16,5,2,2,8,6,False:0,17,5.5,0.75,2,8,5,False:0,18,1.25,1.75,2,9,6,False:0,19,-2.5,1.75,2,9,7,False:0,20,-1.75,0.5,1,9,1,False:0,21,0.25,0.5,1,9,2,False:1,22,-9.75,1.25,0,4,-11,1,False:2,23,-9.75,0.5,0,4,-11,-0.5,False:0,24,7,0.75,1,8,3,False:");
                break;
            case 11:
                PlayerPrefs.SetString("snap11", "0,-8.5,0.5:1,-4.5,0.5:2,-0.5,0.5:3,1,-2:4,10.5,0.5:5,6.5,0.5:6,2.5,0.5:7,4.5,3:8,1,3:9,-2.5,3:10,8.5,3:11,12.5,3:12,-6.5,3:13,-10.5,3:");
                PlayerPrefs.SetString("beam11", "1,0,1,-3.5,2,3,1,-5,False:0,1,0.25,-0.75,2,3,2,False:0,2,1.75,-0.75,2,6,3,False:0,3,3.5,1.75,0,6,7,False:0,4,5.5,1.75,0,7,5,False:0,5,0.25,1.75,0,2,8,False:0,6,1.75,1.75,0,8,6,False:0,7,-3.5,1.75,0,1,9,False:0,8,-1.5,1.75,0,9,2,False:0,9,-0.75,3,2,9,8,False:0,10,2.75,3,2,8,7,False:0,11,7.5,1.75,0,5,10,False:0,12,9.5,1.75,0,10,4,False:0,13,11.5,1.75,0,4,11,False:2,14,13.5,1.75,0,11,14.5,0.5,False:0,15,6.5,3,2,7,10,False:0,16,10.5,3,2,10,11,False:0,17,-7.5,1.75,0,0,12,False:0,18,-5.5,1.75,0,12,1,False:1,19,-11.5,1.75,0,13,-12.5,0.5,False:0,20,-9.5,1.75,0,13,0,False:0,21,-8.5,3,2,13,12,False:0,22,-4.5,3,2,12,9,False:1,23,-10.5,0.5,2,0,-12.5,0.5,True:0,24,-6.5,0.5,2,0,1,True:0,25,-2.5,0.5,2,1,2,True:0,26,1,0.5,2,2,6,True:0,27,4.5,0.5,2,6,5,True:0,28,8.5,0.5,2,5,4,True:2,29,12.5,0.5,2,4,14.5,0.5,True:");
                break;
            case 12:
                PlayerPrefs.SetString("snap12", "0,-8.5,0.5:1,-4.5,0.5:2,3.5,0.5:3,7.5,0.5:4,10.5,0.5:5,-0.5,0.5:");
                PlayerPrefs.SetString("beam12", "1,0,-8,2.75,3,0,-7.5,5,False:2,1,8,2.75,3,3,8.5,5,False:1,2,-6,2.75,3,1,-7.5,5,False:1,3,9.5,2.75,3,4,8.5,5,False:1,4,-10.5,0.5,2,0,-12.5,0.5,True:0,5,-6.5,0.5,2,0,1,True:0,6,-2.5,0.5,2,1,5,True:0,7,1.5,0.5,2,5,2,True:0,8,5.5,0.5,2,2,3,True:0,9,9,0.5,2,3,4,True:2,10,12.5,0.5,2,4,14.5,0.5,True:");
                break;
            case 13:
                PlayerPrefs.SetString("snap13", "0,-10.5,0.5:1,-7.5,0.5:2,-9.5,-2.5:3,-9.5,-5.5:4,-7,-5.5:5,-7,-2.5:6,-4,0.5:7,11,0.5:8,7,0.5:9,3,0.5:10,-1,0.5:11,5,3:12,9,3:13,13,3:14,0,2.5:");
                PlayerPrefs.SetString("beam13", "0,0,-10,-1,0,0,2,False:0,1,-9.5,-4,0,2,3,False:0,2,-8.25,-5.5,0,3,4,False:0,3,-7,-4,0,4,5,False:0,4,-8.25,-2.5,0,5,2,False:0,5,-7.25,-1,0,5,1,False:0,6,-5.5,-1,2,5,6,False:2,7,-1.75,2,2,10,-2.5,3.5,False:0,8,6,1.75,0,11,8,False:0,9,8,1.75,0,8,12,False:0,10,10,1.75,0,12,7,False:0,11,12,1.75,0,7,13,False:2,12,14,1.75,0,13,15,0.5,False:1,13,-1.25,3,2,14,-2.5,3.5,False:0,14,2.5,2.75,3,14,11,False:0,15,11,3,2,12,13,False:0,16,1.5,1.5,2,14,9,False:0,17,7,3,2,11,12,False:0,18,-0.5,1.5,2,14,10,False:0,19,4,1.75,2,11,9,False:0,20,-8.5,-1,2,1,2,False:1,21,-12,0.5,0,0,-13.5,0.5,True:0,22,-9,0.5,0,0,1,True:0,23,-5.75,0.5,2,1,6,True:0,24,1,0.5,2,10,9,True:0,25,5,0.5,2,9,8,True:0,26,9,0.5,2,8,7,True:2,27,13,0.5,2,7,15,0.5,True:");
                break;
            case 14:
                PlayerPrefs.SetString("snap14", "0,-10,0.5:1,-6,0.5:2,-2,0.5:3,2,0.5:4,6,0.5:5,10,0.5:6,12,0.5:7,-10,-2.5:8,-13,-2.5:9,11,-2.5:10,13.5,-2.5:");
                PlayerPrefs.SetString("beam14", "1,0,-1,3.25,3,2,0,6,False:2,1,1,3.25,3,3,0,6,False:1,2,3,3.25,3,4,0,6,False:1,3,-3,3.25,3,1,0,6,False:0,4,-10,-1,2,0,7,False:0,5,-11.5,-2.5,2,7,8,False:0,6,-11.5,-1,2,8,0,False:0,7,10.5,-1,1,5,9,False:0,8,12.25,-2.5,1,9,10,False:0,9,11.5,-1,1,9,6,False:0,10,12.75,-1,2,6,10,False:1,11,-12,0.5,2,0,-14,0.5,True:0,12,-8,0.5,2,0,1,True:0,13,-4,0.5,2,1,2,True:0,14,0,0.5,2,2,3,True:0,15,4,0.5,2,3,4,True:0,16,8,0.5,2,4,5,True:0,17,11,0.5,2,5,6,True:2,18,13.75,0.5,2,6,15.5,0.5,True:");
                break;
            case 15:
                PlayerPrefs.SetString("snap15", "0,-6.5,0.5:1,-2.5,0.5:2,11.5,0.5:3,8.5,0.5:4,-4,-1.5:5,-2.5,-4:6,-5.5,-4:7,-7,-5.5:8,-4,-5.5:9,-1,-5.5:10,-10.5,0.5:11,5.5,0.5:12,1.5,0.5:");
                PlayerPrefs.SetString("beam15", "0,0,-5.25,-0.5,0,0,4,False:0,1,-3.25,-0.5,0,1,4,False:0,2,-3.25,-2.75,0,4,5,False:0,3,-4,-4,0,5,6,False:0,4,-4.75,-2.75,0,6,4,False:0,5,-6.25,-4.75,0,6,7,False:0,6,-5.5,-5.5,0,7,8,False:0,7,-2.5,-5.5,0,8,9,False:0,8,-1.75,-4.75,0,9,5,False:0,9,-3.25,-4.75,0,5,8,False:0,10,-4.75,-4.75,0,8,6,False:1,11,-12.5,0.5,2,10,-14.5,0.5,True:0,12,-8.5,0.5,2,10,0,True:0,13,-4.5,0.5,2,0,1,True:0,14,-0.5,0.5,2,1,12,True:0,15,3.5,0.5,2,12,11,True:0,16,7,0.5,2,11,3,True:0,17,10,0.5,2,3,2,True:2,18,13.5,0.5,2,2,15.5,0.5,True:");
                break;
            case 16:
                PlayerPrefs.SetString("snap16", "0,-12,0.5:1,-8,0.5:2,-4,0.5:3,-14,3:4,-10,3:5,-6,3:6,12.5,0.5:7,8.5,0.5:8,4.5,0.5:9,-1,0.5:10,0.5,0.5:11,-2,-3.5:12,-5,-1:13,2,-3.5:14,5,-1:15,6.5,3:16,10.5,3:17,14.5,3:18,-2,3:19,2.5,3:");
                PlayerPrefs.SetString("beam16", "0,0,-6.5,-0.25,2,1,12,False:0,1,-3.5,-2.25,2,12,11,False:0,2,3.5,-2.25,2,13,14,False:1,3,-15,1.75,0,3,-16,0.5,False:0,4,-13,1.75,0,3,0,False:0,5,-11,1.75,0,0,4,False:0,6,-9,1.75,0,4,1,False:0,7,-7,1.75,0,1,5,False:0,8,-5,1.75,0,5,2,False:0,9,5.5,1.75,0,8,15,False:0,10,7.5,1.75,0,15,7,False:0,11,9.5,1.75,0,7,16,False:0,12,11.5,1.75,0,16,6,False:0,13,13.5,1.75,0,6,17,False:2,14,15.5,1.75,0,17,16.5,0.5,False:0,15,6.75,-0.25,2,14,7,False:0,16,-1.5,-1.5,2,9,11,False:0,17,1.25,-1.5,2,10,13,False:0,18,-12,3,2,3,4,False:0,19,-8,3,2,4,5,False:0,20,8.5,3,2,15,16,False:0,21,12.5,3,2,16,17,False:0,22,2.75,-0.25,3,10,14,False:0,23,0,-3.5,2,11,13,False:0,24,-3,-0.25,3,12,9,False:0,25,-4,3,2,5,18,False:0,26,-3,1.75,0,2,18,False:0,27,-1.5,1.75,0,18,9,False:0,28,4.5,3,2,19,15,False:0,29,3.5,1.75,0,19,8,False:0,30,1.5,1.75,0,10,19,False:0,31,-4.5,-0.25,1,12,2,False:0,32,4.75,-0.25,1,14,8,False:1,33,14.5,0.5,2,6,16.5,0.5,True:0,34,10.5,0.5,2,6,7,True:0,35,6.5,0.5,2,8,7,True:0,36,2.5,0.5,2,8,10,True:0,37,-0.25,0.5,2,10,9,True:0,38,-2.5,0.5,2,9,2,True:0,39,-6,0.5,2,2,1,True:0,40,-10,0.5,2,1,0,True:2,41,-14,0.5,2,0,-16,0.5,True:");
                break;
            case 17:
                PlayerPrefs.SetString("snap17", "0,-1.5,2.5:1,2.5,2.5:2,-9.5,2.5:3,-5.5,2.5:4,6.5,2.5:5,10.5,2.5:");
                PlayerPrefs.SetString("beam17", "1,0,-0.75,4.5,2,0,0,6.5,False:1,1,-11.5,2.5,2,2,-13.5,2.5,True:0,2,-7.5,2.5,2,2,3,True:0,3,-3.5,2.5,2,3,0,True:0,4,0.5,2.5,2,0,1,True:0,5,4.5,2.5,2,1,4,True:0,6,8.5,2.5,2,4,5,True:2,7,12.25,2.5,2,5,14,2.5,True:");
                break;
            case 18:
                PlayerPrefs.SetString("snap18", "0,-14,2.5:1,-10,2.5:2,-6,2.5:3,-2,2.5:4,2,2.5:5,6,2.5:6,10,2.5:7,14,2.5:8,-8.5,-3.5:9,-11.5,-3.5:10,10.5,-0.5:11,13.5,-0.5:12,13.5,-3.5:13,-11.5,0:14,-8.5,0:15,-10,-1.5:16,1.5,0:17,-1.5,0:18,0,-2:19,-1.5,-3.5:20,1.5,-3.5:21,9.5,0.5:22,13,1:23,11,-3.5:");
                PlayerPrefs.SetString("beam18", "0,0,13.5,-2,0,12,11,False:0,1,-10.75,1.25,1,1,13,False:0,2,-9.25,1.25,1,1,14,False:0,3,-7.25,1.25,2,14,2,False:0,4,-12.75,1.25,2,13,0,False:0,5,-10,0,1,13,14,False:0,6,-9.25,-0.75,1,14,15,False:0,7,-10.75,-0.75,1,15,13,False:0,8,-10.75,-2.5,1,15,9,False:0,9,-9.25,-2.5,1,15,8,False:0,10,-10,-3.5,1,9,8,False:0,11,-0.75,-1,1,17,18,False:0,12,-0.75,-2.75,1,18,19,False:0,13,0.75,-2.75,1,20,18,False:0,14,0.75,-1,1,18,16,False:0,15,0,0,1,16,17,False:0,16,-1.75,1.25,1,3,17,False:0,17,1.75,1.25,1,4,16,False:0,18,0.25,1.25,2,17,4,False:0,19,7.75,1.5,2,5,21,False:0,20,11.5,1.75,2,6,22,False:0,21,10,0,1,21,10,False:0,22,11.25,0.75,2,21,22,False:0,23,12,-0.5,0,10,11,False:0,24,13.25,0.25,0,11,22,False:0,25,13.5,1.75,0,22,7,False:0,26,9.75,1.5,0,21,6,False:0,27,11.75,0.25,0,10,22,False:0,28,0,-3.5,0,19,20,False:0,29,10.75,-2,1,10,23,False:0,30,12.25,-2,2,11,23,False:0,31,12.25,-3.5,0,23,12,False:1,32,-16,2.5,2,0,-18,2.5,True:0,33,-12,2.5,2,0,1,True:0,34,-8,2.5,2,1,2,True:0,35,-4,2.5,2,2,3,True:0,36,0,2.5,2,3,4,True:0,37,4,2.5,2,4,5,True:0,38,8,2.5,2,5,6,True:0,39,12,2.5,2,6,7,True:2,40,16,2.5,2,7,18,2.5,True:");
                break;
            case 19:
                PlayerPrefs.SetString("snap19", "0,-7.5,2.5:1,-3.5,2.5:2,0.5,2.5:3,4.5,2.5:4,8.5,2.5:5,12.5,2.5:6,16.5,2.5:7,10.5,5.5:8,14.5,5.5:9,18.5,5.5:10,2.5,5.5:11,-1.5,5.5:12,-5.5,5.5:13,-9.5,5.5:14,6.5,5.5:");
                PlayerPrefs.SetString("beam19", "0,0,9.5,4,2,4,7,False:0,1,11.5,4,2,7,5,False:0,2,13.5,4,2,5,8,False:0,3,15.5,4,2,8,6,False:0,4,17.5,4,2,6,9,False:2,5,19.5,4,2,9,20.5,2.5,False:0,6,3.5,4,2,3,10,False:0,7,1.5,4,2,10,2,False:0,8,-0.5,4,2,2,11,False:0,9,-2.5,4,2,11,1,False:0,10,-4.5,4,2,1,12,False:0,11,-6.5,4,2,12,0,False:0,12,-8.5,4,2,0,13,False:2,13,-10.5,4,2,13,-11.5,2.5,False:0,14,-7.5,5.5,2,13,12,False:0,15,-3.5,5.5,2,12,11,False:0,16,0.5,5.5,2,11,10,False:0,17,5.5,4,2,14,3,False:0,18,7.5,4,2,14,4,False:0,19,8.5,5.5,2,14,7,False:0,20,12.5,5.5,2,7,8,False:0,21,16.5,5.5,2,8,9,False:1,22,5.5,6.25,4,14,4.5,7,False:1,23,3.5,6.25,4,10,4.5,7,False:1,24,7.5,6.25,3,7,4.5,7,False:1,25,1.5,6.25,3,11,4.5,7,False:1,26,-9.5,2.5,2,0,-11.5,2.5,True:0,27,-5.5,2.5,2,0,1,True:0,28,-1.5,2.5,2,1,2,True:0,29,2.5,2.5,2,2,3,True:0,30,6.5,2.5,2,3,4,True:0,31,10.5,2.5,2,4,5,True:0,32,14.5,2.5,2,5,6,True:2,33,18.5,2.5,2,6,20.5,2.5,True:");
                break;
            case 20:
                PlayerPrefs.SetString("snap20", "0,-7.5,2.5:1,-3.5,2.5:2,0.5,2.5:3,4.5,2.5:4,8.5,2.5:5,12.5,2.5:6,16.5,2.5:7,-9.5,5:8,-5.5,5:9,-1.5,5:10,10.5,5:11,14.5,5:12,18.5,5:13,4.5,1:14,3,-0.5:15,6,-0.5:16,6.5,-5:17,2.5,-5:18,4.5,-2.5:");
                PlayerPrefs.SetString("beam20", "0,0,-8.5,3.75,0,7,0,False:0,1,-6.5,3.75,0,0,8,False:0,2,-4.5,3.75,0,8,1,False:0,3,-2.5,3.75,0,1,9,False:0,4,11.5,3.75,0,10,5,False:0,5,13.5,3.75,0,5,11,False:0,6,15.5,3.75,0,11,6,False:0,7,17.5,3.75,0,6,12,False:0,8,16.5,5,2,12,11,False:0,9,12.5,5,2,11,10,False:0,10,-3.5,5,2,9,8,False:0,11,-7.5,5,2,8,7,False:1,12,-10.5,7,4,7,-11.5,9,False:1,13,19.5,7,4,12,20.5,9,False:0,14,6.5,1.75,2,13,4,False:0,15,2.5,1.75,2,13,2,False:0,16,4.5,-0.5,1,14,15,False:0,17,5.25,0.25,1,15,13,False:0,18,3.75,0.25,1,13,14,False:0,19,4.5,1.75,1,3,13,False:1,20,-6.5,7,4,9,-11.5,9,False:2,21,15.5,7,4,10,20.5,9,False:0,22,2.75,-2.75,3,14,17,False:0,23,6.25,-2.75,3,16,15,False:0,24,4.5,-5,2,17,16,False:0,25,1.75,1,2,2,14,False:0,26,7.25,1,2,15,4,False:0,27,3.75,-1.5,2,14,18,False:0,28,5.25,-1.5,2,18,15,False:0,29,5.5,-3.75,2,18,16,False:0,30,3.5,-3.75,2,18,17,False:0,31,1.5,3.75,3,9,3,False:0,32,7.5,3.75,3,3,10,False:0,33,-0.5,3.75,0,9,2,False:0,34,9.5,3.75,0,4,10,False:2,35,19.5,3.75,0,12,20.5,2.5,False:1,36,-10.5,3.75,0,7,-11.5,2.5,False:1,37,-8.5,7,3,8,-11.5,9,False:2,38,17.5,7,3,11,20.5,9,False:1,39,18.5,2.5,2,6,20.5,2.5,True:0,40,14.5,2.5,2,6,5,True:0,41,10.5,2.5,2,5,4,True:0,42,6.5,2.5,2,4,3,True:0,43,2.5,2.5,2,3,2,True:0,44,-1.5,2.5,2,2,1,True:0,45,-5.5,2.5,2,1,0,True:2,46,-9.5,2.5,2,0,-11.5,2.5,True:");
                break;
            case 21:
                PlayerPrefs.SetString("snap21", "0,-9.5,5:1,-5.5,5:2,9,5:3,5,5:4,-9.5,-4:5,10.5,-4:6,-1.5,5:7,1.5,5:8,6.5,-4:9,-5.5,-4:10,-1.5,-4:11,2.5,-4:");
                PlayerPrefs.SetString("beam21", "1,0,-11.5,8.5,4,0,-13.5,12,False:1,1,-9.5,8.5,4,1,-13.5,12,False:1,2,11,8.5,4,2,13,12,False:1,3,9,8.5,4,3,13,12,False:1,4,11.75,0.5,4,5,13,5,False:1,5,-11.5,0.5,4,4,-13.5,5,False:1,6,-11.5,5,2,0,-13.5,5,True:0,7,-7.5,5,2,0,1,True:0,8,-3.5,5,2,1,6,True:0,9,7,5,2,3,2,True:2,10,11,5,2,2,13,5,True:0,11,3.25,5,2,3,7,True:0,12,0,5,2,7,6,True:1,13,-11.5,-4,2,4,-13.5,-4,True:1,14,12.25,-4,2,5,14,-4,True:1,15,9.75,0.5,4,8,13,5,False:0,16,8.5,-4,2,8,5,True:0,17,-7.5,-4,2,4,9,True:0,18,-3.5,-4,2,9,10,True:0,19,4.5,-4,2,8,11,True:0,20,0.5,-4,2,10,11,True:0,21,-7.5,0.5,3,0,9,False:");
                break;
            case 22:
                PlayerPrefs.SetString("snap22", "0,-9.5,6:1,-5.5,6:2,-1.5,6:3,2.5,6:4,6.5,6:5,10.5,6:6,14.5,6:7,-1.5,-6:8,2.5,-6:9,6.5,-6:10,10.5,-6:11,14.5,-6:12,17.5,-6:13,17,6:14,3,4:15,-6,4:16,-2.5,3.5:17,1.5,2:18,0.5,4:19,7,4:20,11,4:21,6.5,2:22,7.5,2.5:23,15,4.5:24,18,5:25,-10,4:26,19.5,3.5:27,19.5,-9.5:28,14.5,-7.5:29,-9.5,-6:30,-5.5,-6:");
                PlayerPrefs.SetString("beam22", "1,0,2.75,-3,4,8,3,0,False:1,1,4.75,-3,4,9,3,0,False:1,2,0.75,-3,3,7,3,0,False:1,3,6.75,-3,3,10,3,0,False:0,4,4.75,5,2,14,4,False:0,5,-7.75,5,2,0,15,False:0,6,-2,4.75,5,2,16,False:0,7,-0.5,2.75,2,16,17,False:0,8,2.25,3,5,14,17,False:0,9,1.75,4,5,14,18,False:0,10,-1,3.75,5,18,16,False:0,11,-0.5,5,5,2,18,False:0,12,1.5,5,5,18,3,False:0,13,1,3,5,18,17,False:0,14,5,4,2,14,19,False:0,15,8.75,5,2,19,5,False:0,16,12.75,5,2,6,20,False:0,17,10.75,5,2,5,20,False:0,18,9,4,5,19,20,False:1,19,4.75,1,2,21,3,0,False:0,20,9.25,3.25,5,20,22,False:0,21,7,2.25,5,22,21,False:0,22,6.75,3,5,21,19,False:0,23,7.25,3.25,5,19,22,False:0,24,4.75,3,5,21,14,False:0,25,13,4.25,2,20,23,False:0,26,16.5,4.75,2,23,24,False:0,27,-8,4,5,15,25,False:2,28,-11.75,5,2,25,-13.5,6,False:2,29,19.5,4.75,2,26,19.5,6,False:0,30,18.5,-7.75,2,12,27,False:2,31,19.5,-7.75,2,27,19.5,-6,False:0,32,14.5,-6.75,2,11,28,False:0,33,16,-6.75,5,28,12,False:2,34,2.25,1,1,17,3,0,False:0,35,2.75,5,1,3,14,False:0,36,6.75,5,1,4,19,False:0,37,18.75,4.25,1,24,26,False:0,38,-4.25,3.75,2,15,16,False:0,39,-9.75,5,1,0,25,False:0,40,-5.75,5,0,1,15,False:0,41,-4,4.75,5,1,16,False:2,42,3,2,5,14,3,0,False:0,43,14.75,5.25,0,6,23,False:0,44,16,5.25,0,23,13,False:0,45,17.5,5.5,0,13,24,False:2,46,18.75,5.5,0,24,19.5,6,False:1,47,-11.5,6,2,0,-13.5,6,True:0,48,-7.5,6,2,0,1,True:0,49,-3.5,6,2,1,2,True:0,50,0.5,6,2,2,3,True:0,51,4.5,6,2,3,4,True:0,52,8.5,6,2,4,5,True:0,53,12.5,6,2,5,6,True:0,54,15.75,6,2,6,13,True:2,55,18.25,6,2,13,19.5,6,True:1,56,-11.5,-6,2,29,-13.5,-6,True:0,57,-7.5,-6,2,29,30,True:0,58,-3.5,-6,2,30,7,True:0,59,0.5,-6,2,7,8,True:0,60,4.5,-6,2,8,9,True:0,61,8.5,-6,2,9,10,True:0,62,12.5,-6,2,10,11,True:0,63,12.5,-6.75,2,10,28,False:0,64,16,-6,2,11,12,True:2,65,18.5,-6,2,12,19.5,-6,True:");
                break;
            case 23:
                PlayerPrefs.SetString("snap23", "0,-18,2.5:1,-14,2.5:2,-10,2.5:3,-6,2.5:4,-2,2.5:5,18.5,2.5:6,14.5,2.5:7,10.5,2.5:8,6.5,2.5:9,3,2.5:10,0.5,2.5:11,-20,0:12,-16,0:13,-12,0:14,-8,0:15,20.5,0:16,16.5,0:17,12.5,0:18,8.5,0:19,0.5,1:");
                PlayerPrefs.SetString("beam23", "0,0,-16,2.5,5,0,1,True:0,1,-12,2.5,5,1,2,True:0,2,-8,2.5,5,2,3,True:0,3,-4,2.5,5,3,4,True:1,4,20.5,2.5,5,5,22.5,2.5,True:0,5,16.5,2.5,5,5,6,True:0,6,12.5,2.5,5,6,7,True:0,7,8.5,2.5,5,7,8,True:0,8,4.75,2.5,5,8,9,True:0,9,1.75,2.5,5,9,10,True:0,10,-0.75,2.5,5,10,4,True:1,11,-11,5.25,3,2,-12,8,False:1,12,-13,5.25,3,1,-12,8,False:1,13,-20,2.5,5,0,-22,2.5,True:1,14,0.25,5.25,3,10,0,8,False:1,15,-1,5.25,3,4,0,8,False:1,16,1.5,5.25,3,9,0,8,False:1,17,-21,1.25,0,11,-22,2.5,False:0,18,-19,1.25,0,11,0,False:0,19,-17,1.25,0,0,12,False:0,20,-15,1.25,0,12,1,False:0,21,-13,1.25,0,1,13,False:0,22,-11,1.25,0,13,2,False:0,23,-9,1.25,0,2,14,False:0,24,-7,1.25,0,14,3,False:0,25,-18,0,5,11,12,False:0,26,-14,0,5,12,13,False:0,27,-10,0,5,13,14,False:1,28,21.5,1.25,0,15,22.5,2.5,False:0,29,19.5,1.25,0,15,5,False:0,30,17.5,1.25,0,5,16,False:0,31,15.5,1.25,0,16,6,False:0,32,13.5,1.25,0,6,17,False:0,33,11.5,1.25,0,17,7,False:0,34,9.5,1.25,0,7,18,False:0,35,7.5,1.25,0,18,8,False:0,36,10.5,0,5,18,17,False:0,37,14.5,0,5,17,16,False:0,38,18.5,0,5,16,15,False:0,39,-0.75,1.75,2,4,19,False:0,40,0.5,1.75,2,19,10,False:0,41,1.75,1.75,2,19,9,False:0,42,-3.75,0.5,3,14,19,False:0,43,4.5,0.5,3,19,18,False:2,44,11.25,5.25,3,7,12,8,False:1,45,13.25,5.25,3,6,12,8,False:1,46,-15,5.25,3,0,-12,8,False:1,47,15.25,5.25,3,5,12,8,False:");
                break;
            case 24:
                PlayerPrefs.SetString("snap24", "0,-18,2.5:1,-14,2.5:2,-10,2.5:3,-6,2.5:4,-2,2.5:5,2,2.5:6,6,2.5:7,18.5,2.5:8,14.5,2.5:9,9,2.5:10,12,2.5:11,-3.5,-0.5:12,-1.5,-4:13,-5.5,-4:14,-3.5,-7.5:15,-1.5,-10.5:16,-5.5,-10.5:17,0,-7.5:18,-7.5,-7.5:19,0.5,-0.5:20,-7.5,-0.5:21,-18.5,0.5:22,-15,0.5:23,4.5,0:24,5.5,0:25,11.5,0:26,9,0:27,15.5,0.5:28,13.5,-3:29,16,-5:30,12,-5:31,14.5,-8:32,16.5,-10.5:33,12.5,-10.5:34,18,-8:35,10.5,-8:36,-15.5,-2.5:37,-12.5,-2.5:38,-14,-6:39,-11.5,-9:40,-15.5,-9:41,-12,-10.5:42,-16,-10.5:43,-12,0.5:44,16.5,-2:");
                PlayerPrefs.SetString("beam24", "0,0,-4.75,1,2,3,11,False:0,1,-2.75,1,2,4,11,False:0,2,-2.5,-2.25,2,11,12,False:0,3,-4.5,-2.25,2,11,13,False:0,4,-3.5,-4,2,13,12,False:0,5,-2.5,-5.75,2,12,14,False:0,6,-4.5,-5.75,2,13,14,False:0,7,-2.5,-9,2,14,15,False:0,8,-3.5,-10.5,2,15,16,False:0,9,-4.5,-9,2,16,14,False:0,10,-1.75,-7.5,2,14,17,False:0,11,-0.75,-5.75,2,17,12,False:0,12,-0.75,-9,2,17,15,False:0,13,-6.5,-9,2,16,18,False:0,14,-5.5,-7.5,2,18,14,False:0,15,-6.5,-5.75,2,18,13,False:0,16,-0.5,-2.25,2,12,19,False:0,17,-1.5,-0.5,2,19,11,False:0,18,-0.75,1,2,4,19,False:0,19,1.25,1,2,19,5,False:0,20,-6.5,-2.25,2,13,20,False:0,21,-5.5,-0.5,2,20,11,False:1,22,-20.25,1.5,2,21,-22,2.5,False:0,23,-16.5,1.5,2,0,22,False:0,24,2.5,-0.25,2,19,23,False:0,25,13,1.25,2,8,25,False:0,26,7.25,0,2,26,24,False:0,27,3.25,1.25,2,23,5,False:0,28,13.5,0.25,2,25,27,False:0,29,17,1.5,2,7,27,False:0,30,14.5,-1.25,2,27,28,False:0,31,12.5,-1.5,2,25,28,False:0,32,14,-5,2,29,30,False:0,33,13.25,-6.5,2,30,31,False:0,34,15.25,-6.5,2,29,31,False:0,35,14.5,-10.5,2,32,33,False:0,36,13.5,-9.25,2,33,31,False:0,37,17,-6.5,2,29,34,False:0,38,16.25,-8,2,34,31,False:0,39,17.25,-9.25,2,34,32,False:0,40,11.5,-9.25,2,33,35,False:0,41,12.5,-8,2,35,31,False:0,42,11.25,-6.5,2,35,30,False:0,43,-17,-1,2,21,36,False:0,44,-14,-2.5,2,36,37,False:0,45,-13.75,-1,2,22,37,False:0,46,-13.25,-4.25,2,37,38,False:0,47,-14.75,-4.25,2,36,38,False:0,48,-12.75,-7.5,2,38,39,False:0,49,-14.75,-7.5,2,38,40,False:0,50,-13.5,-9,2,40,39,False:0,51,-14,-10.5,2,41,42,False:0,52,-13.75,-9.75,5,40,41,False:0,53,9,1.25,1,9,26,False:0,54,11.75,1.25,1,10,25,False:0,55,15,1.5,1,8,27,False:0,56,-18.25,1.5,0,0,21,False:0,57,-14.5,1.5,0,1,22,False:0,58,-15.25,-1,1,22,36,False:0,59,-6.75,1,2,20,3,False:0,60,5,0,0,23,24,False:0,61,5.75,1.25,0,6,24,False:0,62,5.25,1.25,0,23,6,False:0,63,7.25,1.25,2,9,24,False:0,64,10.5,1.25,2,10,26,False:0,65,-12.25,-1,1,37,43,False:0,66,-13.5,0.5,1,43,22,False:0,67,-13,1.5,0,1,43,False:0,68,-11,1.5,0,43,2,False:0,69,-16.75,0.5,2,21,22,False:0,70,-11.75,-9.75,0,41,39,False:0,71,15.5,-9.25,2,31,32,False:0,72,12.75,-4,1,30,28,False:0,73,14.75,-4,2,28,29,False:0,74,10.25,0,0,26,25,False:0,75,-8.75,1,2,20,2,False:0,76,-15.75,-9.75,1,40,42,False:0,77,15,-2.5,1,28,44,False:0,78,16.25,-3.5,1,44,29,False:0,79,16,-0.75,1,27,44,False:1,80,-20,2.5,2,0,-22,2.5,True:0,81,-16,2.5,2,0,1,True:0,82,-12,2.5,2,1,2,True:0,83,-8,2.5,2,2,3,True:0,84,-4,2.5,2,3,4,True:0,85,0,2.5,2,4,5,True:0,86,4,2.5,2,5,6,True:0,87,7.5,2.5,1,6,9,True:0,88,10.5,2.5,1,9,10,True:0,89,13.25,2.5,2,10,8,True:0,90,16.5,2.5,2,8,7,True:2,91,20.5,2.5,2,7,22.5,2.5,True:");
                break;
            case 25:
                PlayerPrefs.SetString("snap25", "0,-18,2.5:1,-14,2.5:2,-10,2.5:3,-6,2.5:4,-2,2.5:5,2,2.5:6,6,2.5:7,10,2.5:8,14,2.5:9,18,2.5:10,-20,5:11,-8,5:12,-4,5:13,0,5:14,4,5:15,8,5:16,12,5:17,16,5:18,20,5:19,-3.5,-4.5:20,3.5,-4.5:21,0,-4.5:22,4,-0.5:23,-3.5,-0.5:24,0,-0.5:25,0,-6.5:26,-22,1:27,-15.5,0.5:28,-12,0.5:29,-8,0.5:30,-6,-0.5:31,-18,1:32,-16,6:33,-12,6:34,-3.5,-2:");
                PlayerPrefs.SetString("beam25", "0,0,1,3.75,0,13,5,False:0,1,3,3.75,0,5,14,False:0,2,5,3.75,0,14,6,False:0,3,-6,5,2,11,12,False:0,4,-2,5,2,12,13,False:0,5,2,5,2,13,14,False:0,6,6,5,2,14,15,False:0,7,10,5,2,15,16,False:0,8,14,5,2,16,17,False:0,9,18,5,2,17,18,False:0,10,1.75,-4.5,5,21,20,False:0,11,3.75,-2.5,5,20,22,False:0,12,5,1,5,22,6,False:0,13,3,1,5,5,22,False:0,14,-2.75,1,5,23,4,False:0,15,-4.75,1,5,3,23,False:0,16,-1.75,-0.5,5,23,24,False:0,17,0,-2.5,5,24,21,False:0,18,2,-0.5,5,24,22,False:0,19,1,1,5,24,5,False:0,20,-1,1,5,4,24,False:2,21,1.75,-7.5,5,25,3.5,-8.5,False:2,22,-1.75,-7.5,5,25,-3.5,-8.5,False:0,23,1.75,-2.5,3,24,20,False:1,24,-22,1.75,0,26,-22,2.5,False:0,25,-16.75,1.5,0,0,27,False:0,26,-14.75,1.5,0,27,1,False:0,27,-13,1.5,0,1,28,False:0,28,-13.75,0.5,5,27,28,False:0,29,-10,0.5,5,28,29,False:0,30,-6,1,5,30,3,False:0,31,-20,1,5,26,31,False:0,32,-18,1.75,5,0,31,False:0,33,-16.75,0.75,5,31,27,False:1,34,-20,1.75,4,31,-22,2.5,False:0,35,-19,3.75,2,10,0,False:0,36,7,3.75,2,6,15,False:0,37,9,3.75,2,15,7,False:0,38,19,3.75,5,9,18,False:0,39,11,3.75,5,7,16,False:0,40,13,3.75,5,16,8,False:2,41,21,3.75,2,18,22,2.5,False:0,42,15,3.75,2,8,17,False:0,43,17,3.75,2,17,9,False:2,44,-21,3.75,5,10,-22,2.5,False:0,45,-11,1.5,1,28,2,False:0,46,-9,3.75,1,2,11,False:0,47,-9,1.5,1,2,29,False:0,48,-7,1.5,1,29,3,False:0,49,-7,0,1,29,30,False:0,50,-4.75,-0.5,1,30,23,False:0,51,-17,4.25,2,0,32,False:0,52,-15,4.25,2,32,1,False:0,53,-13,4.25,2,1,33,False:0,54,-11,4.25,2,33,2,False:0,55,-10,5.5,5,33,11,False:0,56,-14,6,5,33,32,False:0,57,-18,5.5,5,32,10,False:0,58,-7,3.75,2,11,3,False:0,59,-5,3.75,2,3,12,False:0,60,-3,3.75,2,12,4,False:0,61,-1,3.75,2,4,13,False:0,62,-4.75,-1.25,5,30,34,False:0,63,-3.5,-1.25,5,34,23,False:0,64,-1.75,-1.25,5,34,24,False:0,65,-3.5,-3.25,5,34,19,False:0,66,-1.75,-3.25,5,34,21,False:2,67,-3.5,-6.5,5,19,-3.5,-8.5,False:0,68,-1.75,-5.5,5,19,25,False:0,69,-1.75,-4.5,5,21,19,False:0,70,0,-5.5,5,21,25,False:0,71,1.75,-5.5,5,25,20,False:2,72,3.5,-6.5,5,20,3.5,-8.5,False:1,73,-20,2.5,5,0,-22,2.5,True:0,74,-16,2.5,5,0,1,True:0,75,-12,2.5,5,1,2,True:0,76,-8,2.5,5,2,3,True:0,77,-4,2.5,2,3,4,True:0,78,0,2.5,2,4,5,True:0,79,4,2.5,2,5,6,True:0,80,8,2.5,2,6,7,True:0,81,12,2.5,2,7,8,True:0,82,16,2.5,2,8,9,True:2,83,20,2.5,2,9,22,2.5,True:");
                break;
            case 26:
                PlayerPrefs.SetString("snap26", "0,-11.5,-4:1,-9.5,-2:2,-7.5,1:3,-3.5,2:4,0.5,3:5,4.5,4:6,-6,-0.5:7,4.5,2.5:8,-10,3.5:9,-6,4.5:10,-2,5.5:11,2,6.5:12,6,7.5:13,8.5,2.5:");
                PlayerPrefs.SetString("beam26", "1,0,-11.5,-2,5,0,-11.5,0,True:0,1,-10.5,-3,5,0,1,True:2,2,-10.5,-1,5,1,-11.5,0,True:1,3,-9.5,0.5,5,2,-11.5,0,True:0,4,-5.5,1.5,2,2,3,True:0,5,-1.5,2.5,2,3,4,True:0,6,2.5,3.5,2,4,5,True:0,7,-8.5,-0.5,5,1,2,True:0,8,-7.75,-1.25,5,1,6,True:0,9,-4.75,0.75,5,6,3,True:0,10,-6.75,0.25,5,2,6,True:0,11,2.5,2.75,2,4,7,True:0,12,4.5,3.25,0,5,7,True:1,13,-10.75,1.75,5,8,-11.5,0,False:0,14,-8.75,2.25,2,8,2,False:0,15,-8,4,2,8,9,False:0,16,-6.75,2.75,2,9,2,False:0,17,-4.75,3.25,2,9,3,False:0,18,-2.75,3.75,2,10,3,False:0,19,-0.75,4.25,2,10,4,False:0,20,1.25,4.75,2,11,4,False:0,21,3.25,5.25,2,11,5,False:0,22,4,7,2,11,12,False:0,23,5.25,5.75,2,12,5,False:2,24,7.25,6,2,12,8.5,4.5,False:0,25,-4,5,5,9,10,False:0,26,0,6,5,10,11,False:0,27,6.5,3.25,5,5,13,True:2,28,8.5,3.5,5,13,8.5,4.5,True:0,29,6.5,2.5,5,13,7,True:2,30,6.5,4.25,5,5,8.5,4.5,True:");
                break;
            case 27:
                PlayerPrefs.SetString("snap27", "0,-8,1.5:1,-4.5,3:2,-2,2:3,-6,1:4,2,1.5:5,3,3:6,6,5.5:7,7,4.5:8,9,6.5:9,15,4.5:10,18.5,5:11,21.5,2.5:12,23.5,0.5:13,20.5,0.5:");
                PlayerPrefs.SetString("beam27", "0,0,-6.25,2.25,2,0,1,True:2,1,-3.25,3.75,2,1,-2,4.5,True:0,2,-3.25,2.5,2,1,2,True:0,3,-4,1.5,5,2,3,True:0,4,-7,1.25,5,0,3,True:0,5,-5.25,2,5,1,3,True:2,6,-4,0.5,5,3,-2,0,True:2,7,-9.75,0.75,5,0,-11.5,0,True:2,8,2.5,3.75,1,5,2,4.5,True:0,9,4.5,4.25,2,5,6,True:0,10,5,3.75,2,5,7,True:1,11,4,5,5,6,2,4.5,True:0,12,7.5,6,5,6,8,True:0,13,6.5,5,0,6,7,True:0,14,8,5.5,1,7,8,True:2,15,9,4.5,2,7,11,4.5,True:2,16,10,5.5,2,8,11,4.5,True:1,17,15,6,2,9,15,7.5,True:1,18,16.75,6.25,2,10,15,7.5,True:0,19,16.75,4.75,2,10,9,True:0,20,20,3.75,2,10,11,True:0,21,22.5,1.5,1,11,12,True:0,22,2.5,2.25,0,5,4,True:1,23,2,3,0,4,2,4.5,True:0,24,22,0.5,1,12,13,True:2,25,10,7,1,8,11,7.5,True:0,26,21,1.5,0,11,13,True:1,27,-2,3.25,1,2,-2,4.5,True:");
                break;
            case 28:
                PlayerPrefs.SetString("snap28", "0,-8,-2.5:1,5,-2.5:2,-4,-4:3,1,-4:4,-3,-4:");
                PlayerPrefs.SetString("beam28", "1,0,-9.75,-3.75,5,0,-11.5,-5,True:1,1,6.75,-3.75,5,1,8.5,-5,True:1,2,6.75,-1.25,2,1,8.5,0,True:1,3,-9.75,-1.25,2,0,-11.5,0,True:0,4,-6,-3.25,2,0,2,True:0,5,3,-3.25,2,1,3,True:0,6,-1,-4,2,3,4,True:0,7,-3.5,-4,2,4,2,True:");
                break;
            case 29:
                PlayerPrefs.SetString("snap29", "0,11,-0.5:1,15,1:2,17.5,4:3,18.5,8:4,18.5,4:5,18.5,1:6,14.5,-1.5:7,11,-1.5:8,18.5,21:9,18.5,17:10,17,21:11,14.5,25:12,10.5,25:13,14.5,23.5:");
                PlayerPrefs.SetString("beam29", "1,0,9,-1,2,0,7,-1.5,True:0,1,13,0.25,2,0,1,True:0,2,16.25,2.5,2,1,2,True:0,3,18,6,2,2,3,True:0,4,18.5,6,2,3,4,True:0,5,18.5,2.5,2,4,5,True:2,6,18.5,-0.25,2,5,18.5,-1.5,True:0,7,16.75,1,2,5,1,True:0,8,18,2.5,2,2,5,True:0,9,14.75,-0.25,2,1,6,True:0,10,12.75,-1,2,6,0,True:1,11,9,-1.5,2,7,7,-1.5,True:0,12,12.75,-1.5,2,7,6,True:0,13,11,-1,1,0,7,True:0,14,18,4,1,2,4,True:2,15,16.5,-1.5,2,6,18.5,-1.5,True:1,16,18.5,23,2,8,18.5,25,True:0,17,18.5,19,2,8,9,True:0,18,17.75,19,2,9,10,True:2,19,17.75,23,2,10,18.5,25,True:1,20,16.5,25,2,11,18.5,25,True:0,21,12.5,25,2,11,12,True:0,22,15.75,22.25,2,10,13,True:2,23,16.5,24.25,2,13,18.5,25,True:0,24,12.5,24.25,2,13,12,True:2,25,8.75,25,2,12,7,25,True:0,26,14.5,24.25,1,11,13,True:0,27,17.75,21,1,10,8,True:");
                break;
            case 30:
                PlayerPrefs.SetString("snap30", "0,-23.5,-0.5:1,-19.5,-0.5:2,-15.5,-0.5:3,-11.5,-1:4,-7.5,-1:5,-3.5,-1:6,4.5,-1.5:7,8.5,-1.5:8,12.5,-1.5:9,16.5,-2:10,24,-2:11,25,-6:12,0.5,-1:13,0,3:14,-27.5,-2:15,-27.5,-5.5:16,-24,-3.5:17,-20,-2.5:18,-18,-2:19,0,6:20,28,-6.5:21,28,-8.5:22,-3.5,7.5:23,3.5,7.5:24,4,10:25,7.5,8:26,-4,9.5:27,-7.5,8:28,24,-7.5:29,26.5,-10.5:30,28,-12:31,21.5,-5.5:32,20.5,-3:");
                PlayerPrefs.SetString("beam30", "1,0,-25.5,-0.25,5,0,-27.5,0,True:0,1,-21.5,-0.5,5,0,1,True:0,2,-17.5,-0.5,5,1,2,True:0,3,-13.5,-0.75,5,2,3,True:0,4,-9.5,-1,5,3,4,True:0,5,-5.5,-1,5,4,5,True:0,6,6.5,-1.5,5,6,7,True:0,7,10.5,-1.5,5,7,8,True:0,8,14.5,-1.75,5,8,9,True:2,9,26,-2.5,5,10,28,-3,True:0,10,-1.5,-1,5,5,12,True:0,11,2.5,-1.25,5,12,6,True:0,12,4.25,0.75,4,13,7,False:0,13,-3.75,1,4,13,4,False:0,14,2.25,0.75,3,13,6,False:0,15,-1.75,1,3,13,5,False:0,16,-25.5,-1.25,2,0,14,True:2,17,-27.5,-1,2,14,-27.5,0,True:0,18,-27.5,-3.75,2,14,15,True:0,19,-25.75,-4.5,2,15,16,True:0,20,-25.75,-2.75,2,14,16,True:0,21,-23.75,-2,2,16,0,True:0,22,-22,-3,2,16,17,True:0,23,-21.75,-1.5,2,0,17,True:0,24,-19.75,-1.5,2,17,1,True:0,25,-16.75,-1.25,1,2,18,True:0,26,-18.75,-1.25,1,18,1,True:0,27,-19,-2.25,1,18,17,True:1,28,0,8,5,19,0,10,True:0,29,0,4.5,5,19,13,True:0,30,26.5,-6.25,5,11,20,True:1,31,28,-4.75,5,20,28,-3,True:0,32,26.5,-7.25,5,11,21,True:0,33,28,-7.5,5,20,21,True:0,34,24.5,-4,5,11,10,True:2,35,26.5,-4.5,5,11,28,-3,True:0,36,-1.75,6.75,5,19,22,True:2,37,-1.75,8.75,5,22,0,10,True:1,38,1.75,8.75,5,23,0,10,True:0,39,1.75,6.75,5,19,23,True:0,40,3.75,8.75,5,24,23,True:0,41,5.5,7.75,5,23,25,True:0,42,5.75,9,5,24,25,True:0,43,10,3.25,4,25,8,False:0,44,-3.75,8.5,5,26,22,True:0,45,-5.5,7.75,5,22,27,True:0,46,-5.75,8.75,5,27,26,True:0,47,-9.5,3.5,4,27,3,False:0,48,24.5,-6.75,5,11,28,True:0,49,26,-8,5,28,21,True:0,50,25.25,-9,5,28,29,True:0,51,1.75,5.25,4,23,13,False:0,52,-1.75,5.25,4,13,22,False:0,53,-5.5,3.25,3,22,4,False:0,54,6,3,3,23,7,False:1,55,-2,9.75,5,26,0,10,True:1,56,2,10,5,24,0,10,True:0,57,27.25,-11.25,1,29,30,True:0,58,28,-10.25,2,21,30,True:0,59,27.25,-9.5,1,29,21,True:0,60,22.75,-6.5,5,28,31,True:0,61,22.75,-3.75,5,31,10,True:0,62,23.25,-5.75,5,31,11,True:0,63,21,-4.25,5,31,32,False:0,64,22.25,-2.5,5,10,32,True:0,65,18.5,-2.5,5,9,32,True:");
                break;
        }
    }

    /// <summary>
    /// Transform.Find matches a direct child by name (a '/'-separated path reaches deeper), so
    /// these names must be immediate children of the canvas. A missing name gives null, and the
    /// GetComponent call then throws.
    /// </summary>
    public T ChildFind<T>(Canvas main, string name)
    {
        return main.transform.Find(name).GetComponent<T>();
    }

    #region PlayerPrefs

    /// <summary>
    /// Reads a PlayerPrefs key as T, supporting int and bool. For int, defaultValue must be a boxed
    /// int, or the cast throws InvalidCastException.
    /// </summary>
    public T Load<T>(string key, object defaultValue)
    {
        // For any T other than int or bool this 0 is what gets converted, ignoring both
        // defaultValue and the stored value; for float the result is 0f.
        object data = 0;

        switch (Type.GetTypeCode(typeof(T)))
        {
            case TypeCode.Int32:
                data = PlayerPrefs.GetInt(key, (int)defaultValue);
                break;
            case TypeCode.Boolean:
                // A stored int above 0 means true. The default only decides what a missing key
                // reads as: with default true a missing key reads as 1 and gives true, while a
                // stored 0 still gives false.
                if ((bool)defaultValue == false)
                    if (PlayerPrefs.GetInt(key, 0) > 0)
                        data = true;
                    else
                        data = false;
                else
                    if (PlayerPrefs.GetInt(key, 1) > 0)
                    data = true;
                else
                    data = false;
                break;
            default:
                break;
        }
        // Convert.ChangeType turns the boxed value into T and throws if no conversion from it
        // exists.
        return (T)Convert.ChangeType(data, typeof(T));
    }

    #endregion PlayerPrefs

    /// <summary>
    /// Same lookup as ChildFind but returns the GameObject, for panels that are toggled rather than
    /// read as a component.
    /// </summary>
    public static GameObject FindChild(Canvas main, string name)
    {
        return main.transform.Find(name).gameObject;
    }

    /// <summary>
    /// Static fields keep their values across scene loads, but Start assigns every field of every
    /// holder each time the menu loads, so references from an earlier load are replaced before use.
    /// </summary>
    public static class Main
    {
        public static Canvas canvas;
        public static Button play;
        public static Button credits;
        public static Button achievements;
        /// <summary>
        /// Eight flag buttons indexed by language number.
        /// </summary>
        public static Button[] Flags;
        public static Button admin;
    }

    /// <summary>
    /// References for the mode-choice screen and the key icons shown on the level pages.
    /// </summary>
    public static class GameSelect
    {
        public static Canvas canvas;
        public static Button classic;
        public static Button sandbox;
        public static Button special;
        public static Button cross;
        public static Text specialButtonText;
        /// <summary>
        /// Five key icons in level order 4, 10, 12, 18, 25, matching the specialkey checks in
        /// Start.
        /// </summary>
        public static Image[] keys;
    }

    /// <summary>
    /// The two buttons that set deviceType.
    /// </summary>
    public static class DeviceChoosing
    {
        public static Canvas canvas;
        public static Button phoneButton;
        public static Button tabletButton;
    }

    /// <summary>
    /// The level-select canvas, its three page panels and the arrow and close buttons.
    /// </summary>
    public static class LevelSelect
    {
        public static Canvas canvas;
        /// <summary>
        /// classic1 and classic2 are pages 0 and 1 for Classic and Sandbox; special1 is the only
        /// page for Special.
        /// </summary>
        public static GameObject classic1, classic2, special1;
        public static Button leftArrow;
        public static Button rightArrow;
        public static Button cross;
    }

    public static class Credits
    {
        public static Canvas canvas;
        public static Button cross;
    }

    /// <summary>
    /// The achievement canvas, its seven buttons, the description text and the earned flags.
    /// </summary>
    public static class AchievementGui
    {
        public static Canvas canvas;
        /// <summary>
        /// Seven buttons; the button at index k shows achievement k + 1.
        /// </summary>
        public static Button[] buttons;
        public static Text achievementText;
        public static Button cross;
        /// <summary>
        /// Has the same indexes as buttons; a false entry makes ShowAchievement tint that button
        /// grey.
        /// </summary>
        public static bool[] succesfull;
    }

    /// <summary>
    /// The quit prompt, whose Yes button saves preferences and quits.
    /// </summary>
    public static class Quit
    {
        public static Canvas canvas;
        public static Button yes;
        public static Button no;
        public static Button cross;
    }

    /// <summary>
    /// Controls of the admin screen, which edit the PlayerPrefs entries of adminLevelSelect.
    /// </summary>
    public static class Admin
    {
        public static Canvas canvas;
        /// <summary>
        /// Four buttons, "Star0" to "Star3", each passing its own index to changeStar.
        /// </summary>
        public static Button[] starButtons;
        public static Button right;
        public static Button left;
        public static Button leftMost;
        public static Button rightMost;
        public static Button locking;
        public static Button unlocking;
        public static Button deleteSave;
        public static Button overwriteSave;
        public static Button keyGather;
        public static Button keyLost;
        public static Button cross;
        /// <summary>
        /// Shows "Level N" after admin navigation; until the first arrow click it keeps the text
        /// set in the scene.
        /// </summary>
        public static Text levelText;
    }
}
