/*
 * Runs one level scene from start to finish. Start reads the saved settings from PlayerPrefs, sets
 * the physics step and the starting money, then finds every popup canvas by name and wires its
 * buttons to the click handlers, storing the widgets in the nested static holder classes. Each
 * frame, Update derives Manager.available from the menu flags, runs BeamTool's start, continue and
 * finish drawing steps, and syncs button visibility, canvas visibility and Time.timeScale with
 * those flags. Most handlers only flip a Manager flag, which RefleshCanvas and Update then show on
 * screen. The static records list is an undo log: Remover appends to it and clickReverse takes
 * entries off its end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;

/// <summary>
/// Must sit on the main camera, because the static WarningSet reaches an instance through
/// Camera.main.GetComponent&lt;General&gt;() to run its fade coroutine.
/// </summary>
public class General : MonoBehaviour {

    /// <summary>
    /// Undo log shared through a static field, so it outlives this component; in this class only
    /// RestartLevel clears it. clickReverse always acts on the last entry, and Remover with sender
    /// 1 removes the first entry whose beam matches the one being deleted.
    /// </summary>
    public static List<Record> records = new List<Record>();
    /// <summary>
    /// An entry with method 0 holds the beam object that undo should delete. An entry with method 1
    /// holds the begin, end, material and isSolid values BeamTool.BeamCreator needs to rebuild a
    /// removed beam. Remover creates method 1 entries with snap and beam set to null.
    /// </summary>
    public struct Record{ //a structure to help us reverse
        public int method;  //0 - add, 1 - remove
        public int material;
        public GameObject snap;
        public GameObject beam;
        public Vector3 begin;
        public Vector3 end;
        /// <summary>
        /// Remover fills this from Beam.isBase, and clickReverse passes it back as BeamCreator's
        /// last argument.
        /// </summary>
        public bool isSolid;
        public Record(int method_, GameObject snap_, GameObject beam_, Vector3 begin_, Vector3 end_, int material_, bool isSolid_)
        {
            method = method_;
            snap = snap_;
            beam = beam_;
            begin = begin_;
            end = end_;
            material = material_;
            isSolid = isSolid_;
        }
    }
    /// <summary>
    /// Fade rate per second while the warning alpha is above 0.95. Starting from 1, the alpha needs
    /// 0.05 / 0.125 = 0.4 s to cross that threshold, which keeps the text almost opaque for a
    /// moment.
    /// </summary>
    private const float WARNING_COEF=0.125f;
    /// <summary>
    /// Fade rate per second below 0.95. From 0.95 the text reaches zero alpha after 0.95 / 2.5 =
    /// 0.38 s, so a whole warning lasts about 0.78 s.
    /// </summary>
    private const float WARNING_COEF2 = 2.5f;
    //... Public, Serialized And Non Serialized Variables ...
    [System.NonSerialized]
    public static bool isSolid = true;
    /// <summary>
    /// Loaded from the "setOffset" pref as 0 or 1, edited live through Options.toggle1 and written
    /// back in clickCloseOptions.
    /// </summary>
    public static bool isSetOffset = false;
    [System.NonSerialized]
    public float sensitivity=1.0f;
    public float orthoZoomSpeed= 0.01f;
    /// <summary>
    /// Indexed by adsResult (0 to 3) in Update, so it needs at least four sprites.
    /// </summary>
    [SerializeField] private Sprite[] adsResults;
    [System.NonSerialized]
    public int qualitySetting;
    /// <summary>
    /// Static so that the static WarningSet and WarningCycle can reach it. Start assigns it, so a
    /// warning raised before Start has run would find it null.
    /// </summary>
    private static Text WarningText;
    /// <summary>
    /// The effect prefab spawned by Bomber and RestartLevel. It needs children named Burst, Burst2
    /// and Burst3, each with a ParticleSystem, plus an AudioSource on the root.
    /// </summary>
    [SerializeField] private GameObject Bomb;
    /// <summary>
    /// Optional scene object found by name. It may be null, which is why every use checks it first.
    /// </summary>
    private GameObject Hint;
    private GameObject  Grid;
    [SerializeField] private Font Buxton;
    [SerializeField] private Font Carbon;
    /// <summary>
    /// Indexed by the achievement type that Achievement.checkAchievement returns.
    /// </summary>
    [SerializeField] private Sprite[] Achievements;
    [SerializeField] protected GUIStyle genericText; //default generic text object styling 
    private Saver save;
    private Achievement theAchievement;
    private Text moneyText;
    private Text starText;
    public GameObject Snap;
    private Canvas ResourcesCanvas;
    private Button[] materialButton;
    private Button[] materialButtonActive;
    /// <summary>
    /// Start replaces this serialized array with a new six-element array filled from the children
    /// named padLock0 to padLock5.
    /// </summary>
    [SerializeField] private Image[] materialLock;
    private Canvas LoadingCanvas;
    [System.NonSerialized] 
    public bool succesfull;
    /// <summary>
    /// When true at a Classic win, Winning stores 1 under "&lt;level&gt;specialkey".
    /// </summary>
    public bool gatherKey;
    [System.NonSerialized]
    public bool isAds;
    [System.NonSerialized]
    public bool hintUnlocked;
    private Text UnlockedExp;
    private Text UnlockedExp2;
    /// <summary>
    /// Indexed by unlockedItem, which Start sets to a value from 0 to 4 depending on the level.
    /// </summary>
    [SerializeField] private Sprite[] unlockedThing;
    /// <summary>
    /// Indexed by finishStar. Update reads it only after a successful Classic run, when finishStar
    /// is 1, 2 or 3.
    /// </summary>
    [SerializeField] private Sprite[] stars;
    /// <summary>
    /// Indexed by tutorialCount plus a per-level offset (0, 4 or 7). Level 15's single page sits at
    /// index 7, so the array needs at least eight sprites.
    /// </summary>
    [SerializeField] private Sprite[] Tutorials;
    private GameObject startSnap;
    private GameObject endSnap;
    private GameObject theBeam;
    private GameObject bombCopy;
    private LineRenderer theBeamRenderer;
    private SpriteRenderer theBeamSprite;
    /// <summary>
    /// Every object tagged Particle, collected in Start before QualityFix first switches them on or
    /// off.
    /// </summary>
    private GameObject[] particles;
    /// <summary>
    /// Car prefab for this level, loaded from Resources at "Prefab/Car/Car&lt;level&gt;". Reset and
    /// RestartLevel instantiate a fresh copy of it.
    /// </summary>
    public GameObject levelCar;
    private Rigidbody2D m_Rigidbody;
    /// <summary>
    /// Its exposed "musicVol" parameter is driven from Music.soundVolume, converted to decibels in
    /// Start and in OptionMenuShow.
    /// </summary>
    public AudioMixer masterMixer;

    //... Private Variables ...
    private int unlockedItem;
    /// <summary>
    /// Star grade from the last win: 1, 2 or 3.
    /// </summary>
    private int finishStar;
    private int fpsCount;
    /// <summary>
    /// Page index within the current level's tutorial. The next and before buttons change it, and
    /// TutorialsShow keeps it inside the page range by hiding or disabling those buttons.
    /// </summary>
    private int tutorialCount;
    /// <summary>
    /// Counts the Loser calls during this scene's lifetime. It is sent with the levelFinish
    /// analytics event.
    /// </summary>
    private int failCount;
    /// <summary>
    /// Ad outcome code: 0 for failed or no network, 1 for skipped, 2 for finished with a money
    /// reward, 3 for finished with the hint unlocked. It picks both the adsResults sprite and the
    /// "result&lt;code&gt;" text key.
    /// </summary>
    private int adsResult;
    /// <summary>
    /// The highest level index from 1 to 29 whose "&lt;i&gt;unlocked" pref is 1, or 0 if there is
    /// none. In Sandbox it takes the place of the current level when checking which materials are
    /// unlocked.
    /// </summary>
    private int maxLevel = 0;
    private int matOffset;
    private float screenRatio;
    private float Fps;
    private float Offset;
    private bool upScale;
    private bool downScale;
    private float heightCon;
    private float widthCon;
    public static float warningAlpha = 0f;
    /// <summary>
    /// Return value of checkAchievement; -1 means no achievement to show.
    /// </summary>
    private int achievementType;


    /// <summary>
    /// Set all vital variables and objects when project opens.
    /// </summary>
    private void Start()
    {
        //Firstly set something relevant with level number.
        Manager.level = SceneManager.GetActiveScene().buildIndex;
        Manager.draw = true;
        // A previous scene may have been left paused at timeScale 0 by an open menu, so the clock
        // is restarted here.
        Time.timeScale = 1f;
        // Must run before QualityFix below, which enables or disables these objects.
        particles = GameObject.FindGameObjectsWithTag("Particle");
        //Set sound before anything else
        if (GameObject.Find("Musics"))
        {
            // With no saved music volume, full volume is applied.
            if (!PlayerPrefs.HasKey("music"))
            {
                Music.SetVolume(1f);
            }
            else
            {
                Music.SetVolume(PlayerPrefs.GetFloat("music"));
            }
        }
        Music.musicVolume = PlayerPrefs.GetFloat("music", 1f);
        Music.soundVolume = PlayerPrefs.GetFloat("sound", 1f);
        sensitivity = PlayerPrefs.GetFloat("sensitivity", 1f);
        // Converts a linear 0 to 1 slider value to decibels with 20·log10(v). For example, 0.5
        // gives about -6 dB. Zero would give negative infinity, so Max clamps the result to -75
        // dB.
        masterMixer.SetFloat("musicVol", Mathf.Max(-75f, Mathf.Log10(Music.soundVolume) * 20f));
        // PlayerPrefs cannot store bools, so flags are kept as 0 or 1 ints and converted on the
        // way in and out.
        isSetOffset = System.Convert.ToBoolean(PlayerPrefs.GetInt("setOffset",0));
        Manager.setDoubleClick = System.Convert.ToBoolean(PlayerPrefs.GetInt("setDoubleClick", 1));
        Manager.deviceType= PlayerPrefs.GetInt("deviceType", -1);
        Manager.isBigUI = System.Convert.ToBoolean(PlayerPrefs.GetInt("bigui", 0));
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // With no saved value this reads 0, so QualityFix sets 30 fps and switches particles off.
        qualitySetting = PlayerPrefs.GetInt("quality");
        QualityFix(); // Be sure about fps counter(for some extreme reason)
        #region Popups
        // Levels 1, 2 and 15 open a tutorial. Levels 5, 10, 12, 17 and 22 open the unlock popup
        // showing items 0 to 4 in that order.
        switch (Manager.level)
        {
            case 1: Manager.tutorialMenu = true; break;
            case 2: Manager.tutorialMenu = true; break;
            case 5: Manager.unlockedMenu = true; unlockedItem = 0; break;
            case 10: Manager.unlockedMenu = true; unlockedItem = 1; break;
            case 12: Manager.unlockedMenu = true; unlockedItem = 2; break;
            case 15: Manager.tutorialMenu = true; break;
            case 17: Manager.unlockedMenu = true; unlockedItem = 3; break;
            case 22: Manager.unlockedMenu = true; unlockedItem = 4; break;

        }
        #endregion
        #region Physics
        // Levels with a proj_limit above 10 step physics at about 150 Hz (0.0067 s). All others
        // step at 200 Hz (0.005 s).
        if (Manager.proj_limit[Manager.level] > 10f)
        {
            Time.fixedDeltaTime = 0.0067f;
        }
        else
        {
            Time.fixedDeltaTime = 0.005f;
        }
        #endregion
        // Special is folded into Classic right after the money is set, so every later Classic
        // check covers both. Any other game type gets 99999999 money and no popups.
        if (Manager.gameType == (int)Types.Classic || Manager.gameType == (int)Types.Special)
        {
            Manager.money = Manager.startMoney[Manager.level];
            Manager.gameType = (int)Types.Classic;
        }
        else
        {
            Manager.money = 99999999;
            Manager.tutorialMenu = false;
            Manager.unlockedMenu = false;
        }
        // The rate prompt appears on level 4 only while "ratetheapp" is 0 and the date string
        // saved by clickLater is not today's date.
        if(Manager.level==4 && PlayerPrefs.GetInt("ratetheapp", 0) == 0)
        {
            var lastDate = PlayerPrefs.GetString("ratemyapp_date");
            if (lastDate != System.DateTime.Now.ToString("MM/dd/yyyy"))
            {
                Manager.rateUs = true;
            }
        }
        // maxLevel ends up as the highest unlocked index rather than a count. For example, if only
        // levels 1 and 3 are unlocked, it is 3.
        for(int i = 1; i < 30; i++)
        {
            if (PlayerPrefs.GetInt(i + "unlocked") == 1)
            {
                maxLevel = i;
            }
        }

        // Saver receives the level number and this component. clickLoad, clickSave, clickLoading
        // and clickSaving all go through it.
        save = new Saver(Manager.level, this); //For only save&load purposes
        theAchievement = new Achievement(); //For only achievement purposes
        Hint = GameObject.Find("Hint");
        // The Hint object starts hidden from level 3 onward. Levels 1 and 2 keep it visible.
        if (Manager.level > 2 && Hint != null)
        {
            Hint.SetActive(false);
        }
        Grid = GameObject.Find("Grid");

        /*Quit*/
        Quit.canvas = GameObject.Find("QuitCanvas").GetComponent<Canvas>();
        Quit.cross = ChildFind<Button>(Quit.canvas, "Cross");
        Quit.yes = ChildFind<Button>(Quit.canvas, "YesButton");
        Quit.no = ChildFind<Button>(Quit.canvas, "NoButton");
        Quit.cross.onClick.AddListener(clickClose);
        Quit.yes.onClick.AddListener(clickQuit);
        Quit.no.onClick.AddListener(clickClose);

        /*Win*/
        Win.canvas = GameObject.Find("WinCanvas").GetComponent<Canvas>();
        Win.starImage = ChildFind<Image>(Win.canvas, "StarImage");
        Win.cross = ChildFind<Button>(Win.canvas, "Cross");
        Win.save = ChildFind<Button>(Win.canvas, "SaveButton");
        Win.pen = ChildFind<Button>(Win.canvas, "PenButton");
        Win.levels = ChildFind<Button>(Win.canvas, "LevelsButton");
        Win.next = ChildFind<Button>(Win.canvas, "NextButton");
        Win.cross.onClick.AddListener(clickClose);
        Win.save.onClick.AddListener(clickSave);
        Win.pen.onClick.AddListener(clickPen);
        Win.levels.onClick.AddListener(clickLevels);
        Win.next.onClick.AddListener(clickNext);

        /*Load*/
        Load.canvas = GameObject.Find("LoadCanvas").GetComponent<Canvas>();
        Load.cross = ChildFind<Button>(Load.canvas, "Cross");
        Load.yes = ChildFind<Button>(Load.canvas, "YesButton");
        Load.no = ChildFind<Button>(Load.canvas, "NoButton");
        Load.cross.onClick.AddListener(clickClose);
        Load.yes.onClick.AddListener(clickLoading);
        Load.no.onClick.AddListener(clickClose);

        /*Save*/
        Save.canvas = GameObject.Find("SaveCanvas").GetComponent<Canvas>();
        Save.cross = ChildFind<Button>(Save.canvas, "Cross");
        Save.yes = ChildFind<Button>(Save.canvas, "YesButton");
        Save.no = ChildFind<Button>(Save.canvas, "NoButton");
        Save.cross.onClick.AddListener(clickClose);
        Save.yes.onClick.AddListener(clickSaving);
        Save.no.onClick.AddListener(clickClose);

        /*Lose*/
        Lose.canvas = GameObject.Find("LoseCanvas").GetComponent<Canvas>();
        Lose.cross = ChildFind<Button>(Lose.canvas, "Cross");
        Lose.save = ChildFind<Button>(Lose.canvas, "SaveButton");
        Lose.pen = ChildFind<Button>(Lose.canvas, "PenButton");
        Lose.levels = ChildFind<Button>(Lose.canvas, "LevelsButton");
        Lose.next = ChildFind<Button>(Lose.canvas, "NextButton");
        Lose.cross.onClick.AddListener(clickClose);
        Lose.save.onClick.AddListener(clickSave);
        Lose.pen.onClick.AddListener(clickPen);
        Lose.levels.onClick.AddListener(clickLevels);

        /*Restart*/
        Restart.canvas = GameObject.Find("RestartCanvas").GetComponent<Canvas>();
        Restart.cross = ChildFind<Button>(Restart.canvas, "Cross");
        Restart.yes = ChildFind<Button>(Restart.canvas, "YesButton");
        Restart.no = ChildFind<Button>(Restart.canvas, "NoButton");
        Restart.cross.onClick.AddListener(clickClose);
        Restart.yes.onClick.AddListener(RestartLevel);
        Restart.no.onClick.AddListener(clickClose);

        /*Unlocked*/
        Unlocked.canvas = GameObject.Find("UnlockedCanvas").GetComponent<Canvas>();
        Unlocked.cross = ChildFind<Button>(Unlocked.canvas, "Cross");
        Unlocked.thing = ChildFind<Image>(Unlocked.canvas, "UnlockedThing");
        UnlockedExp = ChildFind<Text>(Unlocked.canvas, "UnlockedExp1");
        UnlockedExp2 = ChildFind<Text>(Unlocked.canvas, "UnlockedExp2");
        Unlocked.cross.onClick.AddListener(clickClose);
        Debug.DebugBreak();

        /*MoneyDisplay*/
        MoneyDisplay.canvas = GameObject.Find("MoneyDisplay").GetComponent<Canvas>();
        moneyText = ChildFind<Text>(MoneyDisplay.canvas, "MoneyText");
        starText = ChildFind<Text>(MoneyDisplay.canvas, "StarText");
        MoneyDisplay.hintButton = ChildFind<Button>(MoneyDisplay.canvas, "HintButton");
        MoneyDisplay.dollarButton = ChildFind<Button>(MoneyDisplay.canvas, "DollarButton");
        MoneyDisplay.hintButton.onClick.AddListener(clickHint);
        MoneyDisplay.dollarButton.onClick.AddListener(clickDollar);
        // Sandbox hides the money and star display.
        if (Manager.gameType == (int)Types.Sandbox)
        {
            MoneyDisplay.canvas.enabled = false;
        }

        /*Buttons*/
        Buttons.canvas = GameObject.Find("Buttons").GetComponent<Canvas>();
        Buttons.erase = ChildFind<Button>(Buttons.canvas, "EraserButton");
        Buttons.eraseActive = ChildFind<Button>(Buttons.canvas, "EraserActiveButton");
        Buttons.solid = ChildFind<Button>(Buttons.canvas, "Solid");
        Buttons.solidActive = ChildFind<Button>(Buttons.canvas, "SolidActive");
        Buttons.nonsolid = ChildFind<Button>(Buttons.canvas, "NonSolid");
        Buttons.nonsolidActive = ChildFind<Button>(Buttons.canvas, "NonSolidActive");
        Buttons.car = ChildFind<Button>(Buttons.canvas, "CarButton");
        Buttons.pen = ChildFind<Button>(Buttons.canvas, "PenButton");
        Buttons.garbage = ChildFind<Button>(Buttons.canvas, "GarbageButton");
        Buttons.save = ChildFind<Button>(Buttons.canvas, "SaveButton");
        Buttons.load = ChildFind<Button>(Buttons.canvas, "LoadButton");
        Buttons.reverse = ChildFind<Button>(Buttons.canvas, "ReverseButton");
        Buttons.options = ChildFind<Button>(Buttons.canvas, "OptionsButton");
        WarningText = ChildFind<Text>(Buttons.canvas, "WarningText");
        Buttons.levelText = ChildFind<Text>(Buttons.canvas, "LevelText");
        Buttons.levelText.text = Language.t("level") + " " + Manager.level;
        Buttons.priceText = ChildFind<Text>(Buttons.canvas, "PriceText");
        Buttons.erase.onClick.AddListener(clickErase);
        // Each lambda captures a constant, so one handler serves both the solid and the non-solid
        // button.
        Buttons.solid.onClick.AddListener(() => clickSolid(true));
        Buttons.nonsolid.onClick.AddListener(() => clickSolid(false));
        Buttons.car.onClick.AddListener(clickCar);
        Buttons.pen.onClick.AddListener(clickPen);
        Buttons.garbage.onClick.AddListener(() => clickGarbage());
        Buttons.save.onClick.AddListener(clickSave);
        Buttons.load.onClick.AddListener(clickLoad);
        Buttons.reverse.onClick.AddListener(clickReverse);
        Buttons.options.onClick.AddListener(clickOptions);

        /*Ads*/
        Ads.canvas = GameObject.Find("AdsCanvas").GetComponent<Canvas>();
        Ads.cross = ChildFind<Button>(Ads.canvas, "Cross");
        Ads.resultImg = ChildFind<Image>(Ads.canvas, "ResultImage");
        Ads.resultText = ChildFind<Text>(Ads.canvas, "ResultText");
        Ads.cross.onClick.AddListener(clickClose);

        /*Achievments*/
        AchievementGUI.canvas = GameObject.Find("AchievementCanvas").GetComponent<Canvas>();
        AchievementGUI.image = ChildFind<Image>(AchievementGUI.canvas, "Image");
        AchievementGUI.text = ChildFind<Text>(AchievementGUI.canvas, "Text");

        /*Rate*/
        Rate.canvas = GameObject.Find("RateCanvas").GetComponent<Canvas>();
        Rate.cross = ChildFind<Button>(Rate.canvas, "Cross");
        Rate.noAsk = ChildFind<Button>(Rate.canvas, "NoAskButton");
        Rate.later = ChildFind<Button>(Rate.canvas, "LaterButton");
        Rate.rate = ChildFind<Button>(Rate.canvas, "RateButton");
        Rate.cross.onClick.AddListener(clickClose);
        Rate.noAsk.onClick.AddListener(clickNoAsk);
        Rate.later.onClick.AddListener(clickLater);
        Rate.rate.onClick.AddListener(clickRate);

        //Tutorial
        Tutorial.canvas = GameObject.Find("TutorialCanvas").GetComponent<Canvas>();
        Tutorial.image = ChildFind<Image>(Tutorial.canvas, "TutorialImage");
        Tutorial.show = ChildFind<Text>(Tutorial.canvas, "TutorialShow");
        Tutorial.cross = ChildFind<Button>(Tutorial.canvas, "Cross");
        Tutorial.next = ChildFind<Button>(Tutorial.canvas, "NextButton");
        Tutorial.before = ChildFind<Button>(Tutorial.canvas, "BeforeButton");
        Tutorial.finish = ChildFind<Button>(Tutorial.canvas, "FinishButton");
        Tutorial.cross.onClick.AddListener(clickClose);
        Tutorial.next.onClick.AddListener(clickNextTutorial);
        Tutorial.before.onClick.AddListener(clickBeforeTutorial);
        Tutorial.finish.onClick.AddListener(clickFinishTutorial);

        //Options
        Options.canvas = GameObject.Find("OptionsCanvas").GetComponent<Canvas>();
        Options.cross = ChildFind<Button>(Options.canvas, "Cross");
        Options.slider1 = ChildFind<Slider>(Options.canvas, "SoundSlider");
        Options.slider2 = ChildFind<Slider>(Options.canvas, "MusicSlider");
        Options.slider3 = ChildFind<Slider>(Options.canvas, "QualitySlider");
        Options.slider4 = ChildFind<Slider>(Options.canvas, "SensitivitySlider");
        Options.toggle1 = ChildFind<Toggle>(Options.canvas, "Toggle");
        Options.toggle2 = ChildFind<Toggle>(Options.canvas, "Toggle1");
        Options.toggle3 = ChildFind<Toggle>(Options.canvas, "Toggle2");
        Options.toggle1.isOn = isSetOffset;
        Options.toggle2.isOn = Manager.setDoubleClick;
        Options.toggle3.isOn = Manager.isBigUI;
        Options.cross.onClick.AddListener(clickCloseOptions);
        Options.slider1.value = Music.soundVolume;
        Options.slider2.value = Music.musicVolume;
        Options.slider3.value = qualitySetting;
        Options.slider4.value = sensitivity;

        //Resources GUI elements
        ResourcesCanvas = GameObject.Find("ResourcesCanvas").GetComponent<Canvas>();
        LoadingCanvas = GameObject.Find("LoadingCanvas").GetComponent<Canvas>();
        materialButton = new Button[6];
        materialButtonActive = new Button[6];
        materialLock = new Image[6];
        // materialNum is copied on every pass because a for-loop variable is a single shared
        // variable in C#. A lambda that captured r directly would see 6 after the loop, so every
        // button would call clickMaterial(6).
        for (int r = 0; r < 6; r++)
        {
            int materialNum = r;
            materialButton[r] = ChildFind<Button>(ResourcesCanvas, "m" + r);
            materialButtonActive[r] = ChildFind<Button>(ResourcesCanvas, "m" + r + "a");
            materialLock[r] = ChildFind<Image>(ResourcesCanvas, "padLock" + r);
            materialButton[materialNum].onClick.AddListener(() => clickMaterial(materialNum));
        }
        // Starts with material 0 shown as active. From the first Update on, these states are
        // rewritten each frame from Manager.material.
        materialButton[0].gameObject.SetActive(false);
        materialButton[1].gameObject.SetActive(true);
        materialButton[2].gameObject.SetActive(true);
        materialButton[3].gameObject.SetActive(true);
        materialButton[4].gameObject.SetActive(true);
        materialButton[5].gameObject.SetActive(true);
        materialButtonActive[0].gameObject.SetActive(true);
        materialButtonActive[1].gameObject.SetActive(false);
        materialButtonActive[2].gameObject.SetActive(false);
        materialButtonActive[3].gameObject.SetActive(false);
        materialButtonActive[4].gameObject.SetActive(false);
        materialButtonActive[5].gameObject.SetActive(false);
        levelCar = (GameObject)Resources.Load("Prefab/Car/Car" + Manager.level, typeof(GameObject));
    }
    /// <summary>
    /// Transform.Find without a slash searches only direct children of the canvas. If the name is
    /// missing it returns null, and the GetComponent call then throws.
    /// </summary>
    public T ChildFind<T>(Canvas main, string name)
    {
        return main.transform.Find(name).GetComponent<T>();
    }
    /// <summary>
    /// Plays the rewarded video only on Wi-Fi/LAN or carrier data, with the result going to
    /// HandleAdResult. Without a connection it records code 0 at once. In every case it opens the
    /// ads popup and pauses time until clickClose resumes it.
    /// </summary>
    public void ShowAdRevard()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            if (Advertisement.IsReady())
            {
                var options = new ShowOptions { resultCallback = HandleAdResult };
                Advertisement.Show("rewardedVideo", options);
            }
        }
        else
        {
            adsResult = 0;
            Music.PlayWin();
        }
        Manager.adsMenu = true;
        Time.timeScale = 0;
    }
    /// <summary>
    /// Same flow as ShowAdRevard, but the result goes to HandleHintResult, and the offline case
    /// plays the fail sound.
    /// </summary>
    public void ShowHint()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            if (Advertisement.IsReady())
            {
                var options = new ShowOptions { resultCallback = HandleHintResult };
                Advertisement.Show("rewardedVideo", options);
            }
        }
        else
        {
            adsResult = 0;
            Music.PlayFail();
        }
        Manager.adsMenu = true;
        Time.timeScale = 0;
    }
    /// <summary>
    /// Interstitial ad, shown only past level 3, while online, and at most once every 300 s. For
    /// example, if the last ad was stored at second 1000, the next one needs calculateSeconds() to
    /// exceed 1300. The timestamp is stored only when an ad actually plays.
    /// </summary>
    public void ShowAd()
    {
        if (Manager.level > 3)
        {
            if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                if (Tool.calculateSeconds() > PlayerPrefs.GetInt("ads_time", 0) +300)
                {
                    if (Advertisement.IsReady())
                    {
                        PlayerPrefs.SetInt("ads_time", Tool.calculateSeconds());
                        Advertisement.Show();
                    }
                }
            }
        }
       
    }
    /// <summary>
    /// A finished video adds prize[level] to the money once and sets isAds, which hides the dollar
    /// button so the reward cannot be claimed again in this scene.
    /// </summary>
    private void HandleAdResult(ShowResult result)
    {

        switch (result)
        {
            case ShowResult.Finished:
                isAds = true;
                Manager.money += Manager.prize[Manager.level];
                adsResult = 2;
                break;
            case ShowResult.Skipped:
                adsResult = 1;
                break;
            case ShowResult.Failed:
                adsResult = 0;
                break;
        }
    }
    /// <summary>
    /// A finished video unlocks the hint for the rest of the scene, and Reset keeps showing it from
    /// then on.
    /// </summary>
    private void HandleHintResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                adsResult = 3;
                hintUnlocked = true;
                if (Hint != null)
                {
                    Hint.SetActive(true);
                }
                break;
            case ShowResult.Skipped:
                adsResult = 1;
                break;
            case ShowResult.Failed:
                adsResult = 0;
                break;
        }
    }
    /// <summary>
    /// Turns the pointer position into world space and casts a 0.05-unit ray upward through all
    /// layers (mask -1). It deletes only the first hit object tagged Beam, passing sender 0 so the
    /// deletion is logged for undo.
    /// </summary>
    public void Deleter()
    {
        RaycastHit2D[] hitObjects;
        int layermask = -1;
        
        Vector3 pos = Input.mousePosition;
        pos.z = -10f;
        pos = Camera.main.ScreenToWorldPoint(pos);
        hitObjects = Physics2D.RaycastAll(pos, Vector2.up, 0.05f, layermask, 0f, 0f);

        foreach (RaycastHit2D hitObject in hitObjects)
        {
            if (hitObject.transform.tag == "Beam")
            {
                // Destroy takes effect only at the end of the frame, so the beam is still returned
                // by FindGameObjectsWithTag inside Remover. This name makes Remover's shared-snap
                // scan skip it.
                hitObject.transform.name = "Removed";
                Remover(hitObject.transform.gameObject,0);
                break;
            }
        }
    }
    /// <summary>
    /// While the options menu is open, slider and toggle changes take effect immediately. They are
    /// written to PlayerPrefs only when the menu closes.
    /// </summary>
    private void OnGUI()
    {
        OptionMenuShow();
    }
    /// <summary>
    /// Setter method for game finishing.
    /// </summary>
    public void SetGameFinished(bool set)
    {
        Manager.gameFinished = set;
    }
    #region IEnumerators
    /// <summary>
    /// Clears Manager state, then keeps setting Manager.loading on every frame until the load
    /// finishes. The argument is a scene name, so scenes must be named by number: "0" for the scene
    /// clickLevels and clickQuit load, and "7" when clickNext runs on level 6.
    /// </summary>
    public IEnumerator LoadAsyncScene(string i)
    {
        Manager.Reset();

        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(i);

        while (!asyncLoad.isDone)
        {
            Manager.loading = true;

            yield return null;
        }

        
    }
    #endregion
    /// <summary>
    /// Restarts the required level by destroying current resources.
    /// </summary>
    public void RestartLevel()
    {
        clickClose();
        GameObject[] snaps = GameObject.FindGameObjectsWithTag("Snap");
        foreach (GameObject sn in snaps)
        {
            if (sn.name != "Anchor")
            {
                Destroy(sn);
            }
        }
        GameObject[] bms = GameObject.FindGameObjectsWithTag("Beam");
        foreach (GameObject bm in bms)
        {
            bombCopy = Instantiate(Bomb, bm.transform.position, Quaternion.identity);
            ParticleSystem bp = bombCopy.transform.Find("Burst").GetComponent<ParticleSystem>();
            ParticleSystem bp2 = bombCopy.transform.Find("Burst2").GetComponent<ParticleSystem>();
            ParticleSystem bp3 = bombCopy.transform.Find("Burst3").GetComponent<ParticleSystem>();
            bp.Emit(3); bp2.Emit(3); bp3.Emit(3);
            StartCoroutine(BombDeleter(bombCopy));
            Destroy(bm);
        }
        // Only the last bomb's sound is played, so clearing many beams produces one sound instead
        // of a stacked chorus. The check avoids touching bombCopy when no beam existed.
        if (bms.Length > 0) { bombCopy.GetComponent<AudioSource>().Play(); }

        GameObject[] baloons = GameObject.FindGameObjectsWithTag("Baloon");
        foreach (GameObject baloon in baloons)
        {
            baloon.GetComponent<Baloon>().Reset();
        }
        GameObject[] cars = GameObject.FindGameObjectsWithTag("Car");
        foreach (GameObject car in cars)
        {
            Destroy(car);
        }
        Instantiate(levelCar);
        GameObject[] stals = GameObject.FindGameObjectsWithTag("stal");
        foreach (GameObject st in stals)
        {
            if (st.name != "stalactite")
            {
                Destroy(st);
            }
            else
            {
                st.GetComponent<Stalactite>().Reset();
            }
        }
        // No beams or snaps remain, so numbering starts again from zero.
        BeamTool.beamCounter = 0;
        BeamTool.snapCounter = 0;
        records.Clear();
        if (!isAds)
        {
            Manager.money = Manager.startMoney[Manager.level];
        }
        else
        {
            // Keeps an earned ad reward across restarts. For example, with a start of 5000 and a
            // prize of 1000, the level restarts at 6000.
            Manager.money = (Manager.startMoney[Manager.level]) + Manager.prize[Manager.level];
        }
        
    }
    #region Special Menus

    /// <summary>
    /// Options menu activation stuff
    /// </summary>
    private void OptionMenuShow()
    {
        if (Manager.optionsMenu == true){
            Music.soundVolume = Options.slider1.value;
            Music.musicVolume = Options.slider2.value;
            // The quality slider gives a float, so it is rounded to the integer level that
            // QualityFix and SetQualityLevel expect.
            qualitySetting = Mathf.RoundToInt(Options.slider3.value);
            sensitivity = Options.slider4.value;
            isSetOffset = Options.toggle1.isOn;
            Manager.setDoubleClick = Options.toggle2.isOn;
            Manager.isBigUI = Options.toggle3.isOn;
            if (GameObject.Find("Musics")) { Music.SetVolume(Music.musicVolume); }
            masterMixer.SetFloat("musicVol", Mathf.Max(-75f, Mathf.Log10(Music.soundVolume) * 20f));
        }
    }
    /// <summary>
    /// Fills the achievement banner with the text and sprite for this type, then fades it in and
    /// out through CanvasAppear.
    /// </summary>
    private void setAchievement(int theAchievement)
    {
        AchievementGUI.text.text = Language.t("a_unlocked"+ theAchievement);
        AchievementGUI.image.sprite = Achievements[theAchievement];
        StartCoroutine(CanvasAppear(AchievementGUI.canvas));
    }
    /// <summary>
    /// Activates unlocked quip GUI.
    /// </summary>
    private void UnlockedMenuShow()
    {
        if (Manager.unlockedMenu)
        {
            Time.timeScale = 0.0f;
            Unlocked.thing.sprite = unlockedThing[unlockedItem];
            UnlockedExp.text = Language.t("unlocked" + unlockedItem);
            UnlockedExp2.text = Language.t("unlocked_" + unlockedItem);
        }
    }
    /// <summary>
    /// Tutorial menu activation stuff
    /// </summary>
    private void TutorialsShow()
    {
        if (Manager.tutorialMenu)
        {
            Time.timeScale = 0.0f;
            int offset = 0;int length = 0;
            switch (Manager.level)
            {
                case 1: offset = 0; length = 4; break;
                case 2: offset = 4; length = 3; break;
                case 15: offset = 7; length = 1; break;
            }
            Tutorial.image.sprite = Tutorials[tutorialCount+ offset];

            if (tutorialCount < length - 1)
            {
                Tutorial.next.gameObject.SetActive(true);
                Tutorial.finish.gameObject.SetActive(false);
            }
            else
            {
                Tutorial.next.gameObject.SetActive(false);
                Tutorial.finish.gameObject.SetActive(true);
            }
            // Disabling Before on the first page stops tutorialCount from going below 0, just as
            // hiding Next on the last page stops it from running past the range.
            Tutorial.before.interactable = (tutorialCount == 0) ? false : true;
            Tutorial.show.text = Language.t("tutorial" + (tutorialCount + offset+1).ToString());
        }
    }
    #endregion
    /// <summary>
    /// Money spent is startMoney minus money, and money_aim[level][1] is checked before [0]. For
    /// example, with a start of 10000, money left of 6500 and aims {4000, 3000}, 3500 spent is over
    /// 3000 but within 4000, so two stars show.
    /// </summary>
    private void ShowMoney()
    {
        if (Manager.gameType == (int)Types.Classic)
        {
            moneyText.text = Manager.money + "/" + (Manager.startMoney[Manager.level]);

            if (Manager.startMoney[Manager.level] - Manager.money <= Manager.money_aim[Manager.level][1])
            {
                starText.text = "★★★";
            }
            else if (Manager.startMoney[Manager.level] - Manager.money <= Manager.money_aim[Manager.level][0])
            {
                starText.text = "★★☆";
            }
            else
            {
                starText.text = "★☆☆";
            }

            // The reward buttons show only in drawing mode and until an ad reward has been
            // claimed. The hint button is further limited to levels 3 to 25.
            MoneyDisplay.dollarButton.gameObject.SetActive((!isAds && Manager.draw) ? true : false);
            MoneyDisplay.hintButton.gameObject.SetActive(!isAds && Manager.draw && Manager.level > 2 && Manager.level < 26 ? true : false);
        }
        
    }
    #region buttonMethods
    /// <summary>
    /// Stores gameType + 1 in "level_menu", or 3 for Classic levels past 25, then loads scene "0"
    /// behind the loading canvas.
    /// </summary>
    private void clickLevels()
    {
        PlayerPrefs.SetInt("level_menu", Manager.gameType+1);
        if (Manager.gameType == (int)Types.Classic && Manager.level > 25)
        {
            PlayerPrefs.SetInt("level_menu", 3);
        }
        LoadingCanvas.enabled = true;
        StartCoroutine(LoadAsyncScene("0"));
    }
    /// <summary>
    /// Confirmation path from the Load popup: it loads through Saver, closes the popup flag and
    /// resumes time.
    /// </summary>
    private void clickLoading()
    {
        save.LoadGame();
        Manager.loadMenu = false;
        Load.canvas.enabled = true;
        Time.timeScale = 1;
    }
    /// <summary>
    /// Shared by every cross and No button. It clears every menu flag, including gameFinished, and
    /// resumes time, since Update pauses while most of these flags are set.
    /// </summary>
    private void clickClose()
    {
        Manager.restartMenu = false;
        Manager.saveMenu = false;
        Manager.loadMenu = false;
        Manager.quitMenu = false;
        Manager.unlockedMenu = false;
        Manager.gameFinished = false;
        Manager.optionsMenu = false;
        Manager.tutorialMenu = false;
        Manager.rateUs = false;
        Manager.adsMenu = false;
        Time.timeScale = 1;
    }
    /// <summary>
    /// May show an interstitial (see ShowAd), then loads the scene named after the next level
    /// number.
    /// </summary>
    private void clickNext()
    {
        ShowAd();
        LoadingCanvas.enabled = true;
        StartCoroutine(LoadAsyncScene((Manager.level + 1).ToString()));
    }
    /// <summary>
    /// Material 99 marks eraser mode. Beams are set to size 0 here, and clickMaterial sets them
    /// back to 1 when it sees 99.
    /// </summary>
    private void clickErase()
    {
        Manager.eraser = true;
        Manager.material = 99;
        GameObject[] beams = GameObject.FindGameObjectsWithTag("Beam");
        foreach (GameObject bm in beams)
        {
            bm.GetComponent<Beam>().Setsize(0);
        }
    }
    /// <summary>
    /// Undoes the last logged action, but only in drawing mode with no menu open. A method 0 entry
    /// deletes its beam through Remover with sender 1, which takes that entry out of the log
    /// without adding a new one. A method 1 entry rebuilds the beam and is popped here.
    /// </summary>
    private void clickReverse()
    {
        if (Manager.available && Manager.draw)
        {
            int last = records.Count-1;
            if (last >= 0)
            {
                if (records[last].method == 0)
                {
                    // A destroyed Unity object compares equal to null, so an entry whose beam is
                    // already gone is simply dropped.
                    if (records[last].beam != null)
                    {
                        records[last].beam.name = "Removed";
                        Remover(records[last].beam, 1);
                    }
                    else
                    {
                        records.RemoveAt(last);
                    }
                }
                else
                {
                    BeamTool.BeamCreator(records[last].begin, records[last].end, records[last].material, records[last].isSolid);
                    records.RemoveAt(last);
                    // A rebuilt beam would not match the shrunken beams of eraser mode, so all
                    // beams are set to size 0 again.
                    if (Manager.eraser)
                    {
                        GameObject[] beams = GameObject.FindGameObjectsWithTag("Beam");
                        foreach (GameObject bm in beams)
                        {
                            bm.GetComponent<Beam>().Setsize(0);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Switches to driving through Set and dims the buttons that only matter while drawing to half
    /// alpha. clickPen restores them to white.
    /// </summary>
    private void clickCar()
    {
        if (Manager.available)
        {
            Set();
            Color paint = new Color(1, 1, 1, 0.5f);
            Buttons.save.image.color = paint;
            Buttons.load.image.color = paint;
            Buttons.garbage.image.color = paint;
            Buttons.nonsolid.image.color = paint;
            Buttons.nonsolidActive.image.color = paint;
            Buttons.solid.image.color = paint;
            Buttons.solidActive.image.color = paint;
        }
    }
    private void clickPen()
    {
        // Also allowed when the game is finished, because Manager.available is false then and the
        // Win and Lose pen buttons still have to return to drawing.
        if (Manager.available || Manager.gameFinished)
        {
            Reset();
            Manager.material = 0;
            Manager.eraser = false;
            Manager.gameFinished = false;
            Buttons.save.image.color = Color.white;
            Buttons.load.image.color = Color.white;
            Buttons.garbage.image.color = Color.white;
            Buttons.nonsolid.image.color = Color.white;
            Buttons.nonsolidActive.image.color = Color.white;
            Buttons.solid.image.color = Color.white;
            Buttons.solidActive.image.color = Color.white;
        }
    }
    private void clickOptions()
    {
        if (Manager.available)
        {
            Manager.optionsMenu = true;
        }
    }
    /// <summary>
    /// Closes the options menu, saves every setting to PlayerPrefs, then applies quality.
    /// QualityFix handles the particles and frame rate, and SetQualityLevel uses the same number as
    /// the Unity quality level index.
    /// </summary>
    private void clickCloseOptions()
    {
        Manager.optionsMenu = false;
        Time.timeScale = 1;
        PlayerPrefs.SetFloat("sensitivity", sensitivity);
        PlayerPrefs.SetFloat("sound", Music.soundVolume);
        PlayerPrefs.SetFloat("music", Music.musicVolume);
        PlayerPrefs.SetInt("quality", qualitySetting);
        PlayerPrefs.SetInt("setOffset", System.Convert.ToInt32(isSetOffset));
        PlayerPrefs.SetInt("setDoubleClick", System.Convert.ToInt32(Manager.setDoubleClick));
        PlayerPrefs.SetInt("bigui", System.Convert.ToInt32(Manager.isBigUI));
        PlayerPrefs.Save();
        QualityFix();
        QualitySettings.SetQualityLevel(qualitySetting, applyExpensiveChanges: true);
    }
    private void clickSolid(bool isSet)
    {
        if (Manager.available && Manager.draw)
        {
            isSolid = isSet;
        }
    }
    /// <summary>
    /// Opens the restart confirmation, whose Yes button runs RestartLevel.
    /// </summary>
    private void clickGarbage()
    {
        if (Manager.available && Manager.draw)
        {
            Manager.restartMenu = true;
        }
    }
    /// <summary>
    /// The save key is "snap&lt;level&gt;", with "sandbox" appended in Sandbox, for example
    /// "snap7sandbox". If beams exist, the load asks for confirmation first; otherwise it loads at
    /// once. If no save exists, warning 7 is shown.
    /// </summary>
    private void clickLoad()
    {
        if (Manager.available && Manager.draw)
        {
            GameObject[] beams = GameObject.FindGameObjectsWithTag("Beam");
            string the_String = string.Empty;
            if (Manager.gameType == (int)Types.Sandbox) { the_String = "sandbox"; }
            if (PlayerPrefs.GetString("snap" + Manager.level + the_String, string.Empty) != string.Empty)
            {
                if (beams.Length > 0)
                {
                    Manager.loadMenu = true;
                }
                else
                {
                    save.LoadGame();
                }
            }
            else
            {
                WarningSet(7);
            }
        }
    }
    private void clickSave()
    {
        // && binds tighter than ||, so a finished game passes this check even though
        // Manager.available is false then.
        if (Manager.available && Manager.draw || Manager.gameFinished)
        {
            if (Manager.gameFinished)
            {
                // A finished run is first returned to drawing mode, which respawns the car and
                // resets objects before saving.
                Reset();
            }
            string the_String = string.Empty;
            if (Manager.gameType == (int)Types.Sandbox) { the_String = "sandbox"; }
            // Saves at once when no save exists yet, when the overwrite popup is already open, or
            // when the run is finished. Otherwise it opens the overwrite confirmation.
            if (PlayerPrefs.GetString("snap" + Manager.level + the_String, string.Empty) == string.Empty || Manager.saveMenu || Manager.gameFinished)
            {
                save.SaveGame();
            }
            else
            {
                Manager.saveMenu = true;
            }
        }
    }
    private void clickSaving()
    {
        save.SaveGame();
        Manager.saveMenu = false;
        Time.timeScale = 1;
    }
    /// <summary>
    /// Classic checks the current level against levelCriteria[i], while Sandbox checks maxLevel.
    /// For example, if levelCriteria[i] were 10, Classic level 9 would ignore the click. Leaving
    /// eraser mode (material 99) sets the beams back to size 1.
    /// </summary>
    private void clickMaterial(int i)
    {
        if((Manager.gameType == (int)Types.Classic && Manager.level >= BeamTool.levelCriteria[i])||(Manager.gameType == (int)Types.Sandbox && maxLevel >= BeamTool.levelCriteria[i]))
        {
            if (Manager.material == 99)
            {
                GameObject[] beams = GameObject.FindGameObjectsWithTag("Beam");
                foreach (GameObject bm in beams)
                {
                    bm.GetComponent<Beam>().Setsize(1);
                }
            }
            Manager.material = i;
            Manager.eraser = false;
        }
    }
    /// <summary>
    /// Same scene change as clickLevels, but it first resumes time, because the quit popup may have
    /// paused it.
    /// </summary>
    private void clickQuit()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level_menu", Manager.gameType +1);
        if (Manager.gameType == (int)Types.Classic && Manager.level > 25)
        {
            PlayerPrefs.SetInt("level_menu", 3);
        }
        LoadingCanvas.enabled = true;
        StartCoroutine(LoadAsyncScene("0"));
    }
    private void clickDollar()
    {
        if (Manager.available)
        {
            ShowAdRevard();
        }
    }
    private void clickHint()
    {
        if (Manager.available)
        {
            ShowHint();
        }
    }
    /// <summary>
    /// Records that the player rated so the prompt never returns, then opens the store page.
    /// </summary>
    private void clickRate()
    {
        Time.timeScale = 1;
        Manager.rateUs = false;
        PlayerPrefs.SetInt("ratetheapp", 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.tortenia.epicbridgebuilder");
    }
    /// <summary>
    /// Saves today's date string, so Start skips the level 4 prompt for the rest of the day.
    /// </summary>
    private void clickLater()
    {
        Time.timeScale = 1;
        var currentDate = System.DateTime.Now.ToString("MM/dd/yyyy");
        PlayerPrefs.SetString("ratemyapp_date", currentDate);
        Manager.rateUs = false;
    }
    /// <summary>
    /// Turns the prompt off permanently without opening the store.
    /// </summary>
    private void clickNoAsk()
    {
        Time.timeScale = 1;
        Manager.rateUs = false;
        PlayerPrefs.SetInt("ratetheapp", 1);
    }
    private void clickBeforeTutorial()
    {
        tutorialCount--;
    }
    private void clickFinishTutorial()
    {
        Time.timeScale = 1;
        Manager.tutorialMenu = false;
    }
    private void clickNextTutorial()
    {
        tutorialCount++;
    }
    #endregion

    #region Plugins
    /// <summary>
    /// Spawns the explosion prefab at a position, emits 3 particles from each of its three bursts,
    /// plays its sound and destroys it after one second.
    /// </summary>
    public void Bomber(Vector3 the_position)
    {

        bombCopy = Instantiate(Bomb, the_position, Quaternion.identity);

        ParticleSystem bp= bombCopy.transform.Find("Burst").GetComponent<ParticleSystem>();
        ParticleSystem bp2 = bombCopy.transform.Find("Burst2").GetComponent<ParticleSystem>();
        ParticleSystem bp3 = bombCopy.transform.Find("Burst3").GetComponent<ParticleSystem>();

        bp.Emit(3); bp2.Emit(3); bp3.Emit(3);

        bombCopy.GetComponent<AudioSource>().Play();
        StartCoroutine(BombDeleter(bombCopy));

    }
    #endregion
    /// <summary>
    /// Refreshes the canvas settings.
    /// </summary>
    public void RefleshCanvas()
    {
        Save.canvas.enabled = Manager.saveMenu;
        Load.canvas.enabled = Manager.loadMenu;
        Restart.canvas.enabled = Manager.restartMenu;
        Quit.canvas.enabled = Manager.quitMenu;
        Unlocked.canvas.enabled = Manager.unlockedMenu;
        Win.canvas.enabled = (Manager.gameFinished && succesfull);
        Lose.canvas.enabled = (Manager.gameFinished && !succesfull);
        Ads.canvas.enabled = Manager.adsMenu;
        Rate.canvas.enabled = (Manager.rateUs&&Manager.available);
        Options.canvas.enabled = Manager.optionsMenu;
        Tutorial.canvas.enabled = Manager.tutorialMenu;
    }
    /// <summary>
    /// The big-UI state last applied to the buttons. It starts false, so a saved true value scales
    /// the buttons up once on the first frame.
    /// </summary>
    private bool _isBigUI;

    /// <summary>
    /// Scales the toolbar and money buttons only when the big-UI flag changes. 0.952380931 is
    /// 1/1.05, so a toggle on and off returns them to their original size, for example 1 → 1.05 →
    /// 1.0.
    /// </summary>
    private void EventManager(){
        if (Manager.isBigUI != _isBigUI)
        {
			Vector3 ratio = Manager.isBigUI ? new Vector3 (1.05f, 1.05f, 1.05f) : new Vector3 (0.952380931f, 0.952380931f, 0.952380931f);
			_isBigUI = Manager.isBigUI;
			Buttons.save.transform.localScale = Vector3.Scale (Buttons.save.transform.localScale, ratio);
			Buttons.load.transform.localScale = Vector3.Scale (Buttons.load.transform.localScale, ratio);
			Buttons.pen.transform.localScale = Vector3.Scale (Buttons.pen.transform.localScale, ratio);
			Buttons.car.transform.localScale = Vector3.Scale (Buttons.car.transform.localScale, ratio);
			Buttons.solid.transform.localScale = Vector3.Scale (Buttons.solid.transform.localScale, ratio);
			Buttons.solidActive.transform.localScale = Vector3.Scale (Buttons.solidActive.transform.localScale, ratio);
			Buttons.nonsolid.transform.localScale = Vector3.Scale (Buttons.nonsolid.transform.localScale, ratio);
			Buttons.nonsolidActive.transform.localScale = Vector3.Scale (Buttons.nonsolidActive.transform.localScale, ratio);
			Buttons.erase.transform.localScale = Vector3.Scale (Buttons.erase.transform.localScale, ratio);
			Buttons.eraseActive.transform.localScale = Vector3.Scale (Buttons.eraseActive.transform.localScale, ratio);
			Buttons.reverse.transform.localScale = Vector3.Scale (Buttons.reverse.transform.localScale, ratio);
			Buttons.garbage.transform.localScale = Vector3.Scale (Buttons.garbage.transform.localScale, ratio);
			Buttons.options.transform.localScale = Vector3.Scale (Buttons.options.transform.localScale, ratio);
			MoneyDisplay.hintButton.transform.localScale = Vector3.Scale (MoneyDisplay.hintButton.transform.localScale, ratio);
			MoneyDisplay.dollarButton.transform.localScale = Vector3.Scale (MoneyDisplay.dollarButton.transform.localScale, ratio);
		}
    }

    /// <summary>
    /// Updates anything that needs to be updated constantly.
    /// </summary>
    private void Update()
    {
        // Recomputed from the menu flags before the BeamTool calls and the handlers read it in the
        // same frame.
        Manager.available = (!Manager.gameFinished && !Manager.optionsMenu && !Manager.restartMenu && !Manager.quitMenu && !Manager.unlockedMenu && !Manager.tutorialMenu && !Manager.saveMenu && !Manager.loadMenu && !Manager.adsMenu);
        BeamTool.StartDrawingBeam();
        BeamTool.ContinueDrawingBeam();
        BeamTool.FinishDrawingBeam();
        EventManager();
        #region GUITEXT UPDATES
        ShowMoney();
        UnlockedMenuShow();
        RefleshCanvas();
        Buttons.erase.gameObject.SetActive((!Manager.eraser) ? true : false);
        Buttons.eraseActive.gameObject.SetActive((Manager.eraser) ? true : false);
        Buttons.car.gameObject.SetActive((Manager.draw) ? true : false);
        Buttons.pen.gameObject.SetActive((!Manager.draw) ? true : false);
        // Materials 3 and 4 hide all four solid/non-solid buttons, and so does eraser mode.
        // Otherwise isSolid chooses which pair shows.
        Buttons.solidActive.gameObject.SetActive((!Manager.eraser && Manager.material != 3 && Manager.material != 4 && isSolid));
        Buttons.solid.gameObject.SetActive((!Manager.eraser && Manager.material != 3 && Manager.material != 4 && !isSolid));
        Buttons.nonsolidActive.gameObject.SetActive((!Manager.eraser && Manager.material != 3 && Manager.material != 4 && !isSolid));
        Buttons.nonsolid.gameObject.SetActive((!Manager.eraser && Manager.material != 3 && Manager.material != 4 && isSolid));
        for (int i = 0; i < 6; i++)
        {
            // Padlocks follow the same unlock rule as clickMaterial: the level in Classic,
            // maxLevel in Sandbox.
            if (Manager.gameType == (int)Types.Classic) { materialLock[i].gameObject.SetActive((Manager.level < BeamTool.levelCriteria[i])); }
            if (Manager.gameType == (int)Types.Sandbox) { materialLock[i].gameObject.SetActive((maxLevel < BeamTool.levelCriteria[i])); }
            materialButton[i].gameObject.SetActive((Manager.material != i) ? true : false);
            materialButtonActive[i].gameObject.SetActive(Manager.material == i);
        }
        // If quit,restart or win menus are open, pause game until player chooses one.
        if ((Manager.restartMenu || Manager.saveMenu || Manager.loadMenu || Manager.quitMenu || Manager.unlockedMenu || Manager.adsMenu || Manager.optionsMenu))
        {
            Time.timeScale = 0f;
        }
        if (Manager.gameFinished && succesfull)
        {
            if (Manager.gameType == (int)Types.Classic) { Win.starImage.sprite = stars[finishStar]; }
            // Levels 25 and 30 disable and dim the Next button on the win screen.
            if (Manager.level == 25 || Manager.level == 30)
            {
                Win.next.enabled = false;
                Win.next.image.color = new Color(1, 1, 1, 0.5f);
            }
        }
        if (Manager.adsMenu)
        {
            Ads.resultImg.sprite = adsResults[adsResult];
            Ads.resultText.text = Language.t("result"+adsResult);
            if (adsResult == 2)
            {
                // For a rewarded win, the popup text is followed by the prize amount, for example
                // " +1000$".
                Ads.resultText.text += " +" + Manager.prize[Manager.level] + "$";
            }
        }
        TutorialsShow();
        #endregion
    }
    /// <summary>
    /// Applies quality settings to the game.
    /// </summary>
    public void QualityFix()
    {
        if (qualitySetting == 5)
        {
            foreach (GameObject particle in particles){
                particle.SetActive(true);
            }
        }
        if (qualitySetting < 4)
        {
            foreach (GameObject particle in particles)
            {
                particle.SetActive(false);
            }
        }
        if (qualitySetting == 5) { Application.targetFrameRate = 60; }
        if (qualitySetting == 4) { Application.targetFrameRate = 50; }
        if (qualitySetting == 3) { Application.targetFrameRate = 40; }
        if (qualitySetting <= 2) { Application.targetFrameRate = 30; }

    }
    /// <summary>
    /// Handles the winning event.
    /// </summary>
    public void Winning()
    {
        Manager.gameFinished = true;
        succesfull = true;
        Music.PlayWin();
        GameObject[] cars = GameObject.FindGameObjectsWithTag("Car");
        foreach (GameObject car in cars)
        {
            car.GetComponent<Car>().StopEngineSound();
        }
        if (Manager.gameType == (int)Types.Classic)
        {
            if (Manager.startMoney[Manager.level] - Manager.money <= Manager.money_aim[Manager.level][1])
            {
                finishStar = 3;
            }
            else if (Manager.startMoney[Manager.level] - Manager.money <= Manager.money_aim[Manager.level][0])
            {
                finishStar = 2;
            }
            else
            {
                finishStar = 1;
            }
            if (PlayerPrefs.GetInt(Manager.level + "star", 0) < finishStar)
            {
                PlayerPrefs.SetInt(Manager.level + "star", finishStar); //Keep the best star count
            }
            // Checked before the next level is unlocked below, so the levelFinish event fires only
            // on the first clear of this level.
            if (PlayerPrefs.GetInt(Manager.level + 1 + "unlocked", 0) == 0)
            {
                string CE_Name = "levelFinish";
                Dictionary<string, object> CE_Parameters = new Dictionary<string, object>();
                CE_Parameters.Add("level", Manager.level);
                CE_Parameters.Add("leftMoney", Manager.money);
                CE_Parameters.Add("isAds", isAds);
                CE_Parameters.Add("failCount", failCount);
                Analytics.CustomEvent(CE_Name, CE_Parameters);
            }
            if (gatherKey) { PlayerPrefs.SetInt(Manager.level + "specialkey", 1); }
            PlayerPrefs.SetInt(Manager.level + 1 + "unlocked", 1); //Unlocks next level

            bool isUsingRope = false;
            GameObject[] beams = GameObject.FindGameObjectsWithTag("Beam");
            foreach (GameObject beam in beams)
            {
                if (beam.GetComponent<Beam>().isRope)
                {
                    isUsingRope = true;
                    break;
                }
            }
            // A clear counts as rope-free when no beam in the scene has isRope set. Once stored,
            // the flag is never cleared.
            if (!isUsingRope && PlayerPrefs.GetInt("Ropeless" + Manager.level, 0) == 0)
            {
                PlayerPrefs.SetInt("Ropeless" + Manager.level, 1);
            }
            achievementType = theAchievement.checkAchievement();
            if (achievementType != -1)
            {
                setAchievement(achievementType);
            }
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Ends a run as a loss. Every car stops its engine sound and stops moving, the Lose canvas
    /// opens through succesfull = false, and failCount grows.
    /// </summary>
    public void Loser()
    {
        GameObject[] cars = GameObject.FindGameObjectsWithTag("Car");
        foreach (GameObject car in cars)
        {
            car.GetComponent<Car>().StopEngineSound();
            car.GetComponent<Car>().StopMoving();
        }

        Manager.gameFinished = true;
        succesfull = false;
        Music.PlayFail();
        failCount++;
    }

    
    
    /// <summary>
    /// Switches to driving mode: the grid and hint are hidden and every IResetable gets Set. If
    /// there are no beams at all, warning 0 is shown.
    /// </summary>
    void Set()
    {
        Manager.draw = false;
        Grid.SetActive(false);
        if (Hint != null)
        {
            Hint.SetActive(false);
        }
        IResetable[] resetables = FindObjectsOfType<IResetable>();
        foreach (IResetable resetable in resetables)
        {
            resetable.Set();
        }
        GameObject[] beams = GameObject.FindGameObjectsWithTag("Beam");
        if (beams.Length == 0)
        {
            WarningSet(0);
        }
    }
    /// <summary>
    /// Shows the warning message
    /// </summary>
    /// <param name="warningType">Selects the message that is shown.</param>
    public static void WarningSet(int warningType)
    {
        WarningText.text = Language.t("warning"+warningType);
        Camera.main.GetComponent<General>().StartCoroutine(WarningCycle());
    }
    /// <summary>
    /// Shows the text at full alpha and fades it out with the two rates described at the constants,
    /// then hides the object.
    /// </summary>
    public static IEnumerator WarningCycle()
    {

        warningAlpha = 1f;
        WarningText.gameObject.SetActive(true);
        while (warningAlpha > 0)
        {
            if (warningAlpha > 0.95f)
            {
                warningAlpha -= WARNING_COEF * Time.deltaTime;
            }
            else
            {
                warningAlpha -= WARNING_COEF2 * Time.deltaTime;
            }
            WarningText.color = new Color(WarningText.color.r, WarningText.color.g, WarningText.color.b, warningAlpha);
            yield return null;
        }
        WarningText.gameObject.SetActive(false);

    }
    /// <summary>
    /// Returns the level to drawing mode.
    /// </summary>
    public void Reset()
    {
        Manager.draw = true;
        Grid.SetActive(true);
        if (Hint != null)
        {
            if (Manager.level < 3 || hintUnlocked)
            {
                Hint.SetActive(true);
            }
        }
        
        IResetable[] resetables = FindObjectsOfType<IResetable>();
        foreach (IResetable resetable in resetables)
        {
            resetable.Reset();
        }
        GameObject[] cars = GameObject.FindGameObjectsWithTag("Car");
        foreach (GameObject car in cars)
        {
            Destroy(car);
        }
        Manager.instance.SetInfo();
        Instantiate(levelCar);
        GameObject[] stals = GameObject.FindGameObjectsWithTag("stal");
        foreach (GameObject st in stals)
        {
            if (st.name != "stalactite")
            {
                Destroy(st);
            }
            else
            {
                st.GetComponent<Stalactite>().Reset();
            }
        }
    }
    /// <summary>
    /// Deletes a beam object.
    /// </summary>
    public void Remover(GameObject garbage, int sender)
    {
        if (Manager.draw)
        {
            Bomber(garbage.transform.position);
            if (sender == 1)
            {
                for(int i = 0; i < records.Count; i++)
                {
                    if (records[i].beam == garbage)
                    {
                        records.RemoveAt(i);
                        break;
                    }
                }
            }
            Beam the_beam = garbage.GetComponent<Beam>();
            float hangLength = (the_beam.start.transform.position - the_beam.end.transform.position).magnitude;
            // Short beams refund half. For example, if maxScale for the material were 2, a beam
            // 0.8 long (≤ 1) returns half of matCost, while a 1.5 long beam returns the full cost.
            if (hangLength <= BeamTool.maxScale[the_beam.material] / 2f)
            {
                Manager.money += BeamTool.matCost[the_beam.material] / 2;
            }
            else
            {
                Manager.money += BeamTool.matCost[the_beam.material];
            }
            
            //sender 0 - Manual delete, 1- Restore delete
            if(sender == 0)
            {
                // The undo entry stores the endpoints and material rather than the beam object,
                // because the object is destroyed below and must be rebuilt.
                records.Add(new Record(1, null, null, the_beam.start.transform.position, the_beam.end.transform.position,the_beam.material, the_beam.isBase));
            }
            Destroy(garbage);
            bool checker_start = true;
            bool checker_end = true;
            GameObject the_Start = the_beam.start;
            GameObject the_End = the_beam.end;
            GameObject[] beams = GameObject.FindGameObjectsWithTag("Beam");
            foreach (GameObject bm in beams)
            {
                Beam other = bm.GetComponent<Beam>();
                if (bm.name != "Removed")
                {
                    if (other.start == the_Start || other.end == the_Start)
                    {
                        checker_start = false;
                    }
                    if (other.start == the_End || other.end == the_End)
                    {
                        checker_end = false;
                    }
                }

            }
            // A snap is kept if any other live beam starts or ends on it, and Anchor snaps are
            // never destroyed.
            if (checker_start && the_Start.name != "Anchor") { Destroy(the_Start); }
            if (checker_end && the_End.name != "Anchor") { Destroy(the_End); }

        }
    }
    /// <summary>
    /// WaitForSeconds counts scaled time, so while time is paused at 0 the effect stays until play
    /// resumes.
    /// </summary>
    private IEnumerator BombDeleter(GameObject the_Bomb)
    {
        yield return new WaitForSeconds(1f);
        Destroy(the_Bomb);
    }
    public void ResetMoney()
    {
        Manager.money = Manager.startMoney[Manager.level];
    }
    /// <summary>
    /// Numbers beams 0 to n-1 and non-Anchor snaps 0 to m-1, then sets BeamTool's counters to the
    /// next free number for each.
    /// </summary>
    public static void Renamer()
    {
        int counter = 0;
        GameObject[] beams = GameObject.FindGameObjectsWithTag("Beam");
        foreach (GameObject bm in beams)
        {
            bm.name = (counter++).ToString();
        }
        counter = 0;
        GameObject[] snaps = GameObject.FindGameObjectsWithTag("Snap");
        foreach (GameObject sn in snaps)
        {
            if (sn.name != "Anchor")
            {
                sn.name = (counter++).ToString();
            }
        }
        BeamTool.snapCounter= counter;
        BeamTool.beamCounter= beams.Length;
    }

    /// <summary>
    /// Needs a CanvasGroup on the canvas. It fades in over 0.6 s, holds for 200 fixed steps, which
    /// is about 1 s at 0.005 s per step or about 1.34 s at 0.0067 s, then fades out over 0.6 s.
    /// </summary>
    private IEnumerator CanvasAppear(Canvas canvas)
    {
        CanvasGroup group = canvas.GetComponent<CanvasGroup>();
        group.alpha = 0;
        while (group.alpha < 1)
        {
            group.alpha += Time.deltaTime / 0.6f;
            yield return null;
        }
        for(int i = 0; i < 200; i++)
        {
            yield return new WaitForFixedUpdate();
        }
        while (group.alpha > 0)
        {
            group.alpha -= Time.deltaTime / 0.6f;
            yield return null;
        }
    }

    /// <summary>
    /// Shows or hides the price label with the given text, in white when the price is possible and
    /// in red otherwise.
    /// </summary>
    public static void setPrice(bool isSet, string theText,bool isPossible)
    {
        Buttons.priceText.enabled= isSet;
        Buttons.priceText.text = theText;
        if (isPossible)
        {
            Buttons.priceText.color = Color.white;
        }
        else
        {
            Buttons.priceText.color = Color.red;
        }
    }

    /*These classes hold all canvases that are used in game. They contain only variables*/
    public static class AchievementGUI
    {
        public static Canvas canvas;
        public static Image image;
        public static Text text;
    }
    public static class Ads
    {
        public static Canvas canvas;
        public static Button cross;
        public static Image resultImg;
        public static Text resultText;
    }
    public static class Buttons
    {
        public static Canvas canvas;
        public static Button erase;
        public static Button eraseActive;
        public static Button solid;
        public static Button nonsolid;
        public static Button solidActive;
        public static Button nonsolidActive;
        public static Button car;
        public static Button pen;
        public static Button garbage;
        public static Button save;
        public static Button load;
        public static Button reverse;
        public static Button options;
        public static Text levelText;
        public static Text priceText;
    }
    public static class Load
    {
        public static Canvas canvas;
        public static Button cross;
        public static Button yes;
        public static Button no;
    }
    public static class Lose
    {
        public static Canvas canvas;
        public static Button cross;
        public static Button save;
        public static Button pen;
        public static Button levels;
        public static Button next;
    }
    public static class MoneyDisplay
    {
        public static Canvas canvas;
        public static Button hintButton;
        public static Button dollarButton;
    }
    public static class Options
    {
        public static Canvas canvas;
        public static Button cross;
        /// <summary>
        /// slider1 is sound, slider2 music, slider3 quality and slider4 sensitivity, matching the
        /// child names Start looks up.
        /// </summary>
        public static Slider slider1, slider2, slider3, slider4;
        /// <summary>
        /// toggle1 is the offset option, toggle2 double-click and toggle3 big UI.
        /// </summary>
        public static Toggle toggle1, toggle2, toggle3, toggle4;
    }
    public static class Quit
    {
        public static Canvas canvas;
        public static Button yes;
        public static Button no;
        public static Button cross;
    }
    public static class Rate
    {
        public static Canvas canvas;
        public static Button cross;
        public static Button noAsk;
        public static Button later;
        public static Button rate;
    }
    public static class Restart
    {
        public static Canvas canvas;
        public static Button cross;
        public static Button yes;
        public static Button no;
    }
    public static class Save
    {
        public static Canvas canvas;
        public static Button cross;
        public static Button yes;
        public static Button no;
    }
    public static class Tutorial
    {
        public static Canvas canvas;
        public static Image image;
        public static Text show;
        public static Button cross;
        public static Button next;
        public static Button before;
        public static Button finish;
    }
    public static class Unlocked
    {
        public static Canvas canvas;
        public static Button cross;
        public static Image thing;
    }
    public static class Win
    {
        public static Canvas canvas;
        public static Image starImage;
        public static Button cross;
        public static Button save;
        public static Button pen;
        public static Button levels;
        public static Button next;
    }
}
