/*
 * Holds the game's state in static fields that scripts read and write, and per-level tables
 * indexed by scene number. In every table, index 0 is the menu and holds zeros or an empty area
 * list, and each table has 31 entries, for the menu and levels 1 to 30. The static instance is
 * built when Manager's statics initialize, and its constructor fills limArea through SetInfo.
 * Reset clears the per-level flags and General.records between scenes, while level, gameType,
 * money, deviceType and the settings flags keep their values.
 */
using UnityEngine;

//The game's state, shared by every script and kept between scenes, and the settings of each level (indexed by scene: 0 is the menu)
public class Manager
{
    public static int level;
    /// <summary>
    /// The numbers follow the order of the Types enum (Classic, Sandbox, Special), so other code
    /// compares gameType with (int)Types.Sandbox and the like.
    /// </summary>
    public static int gameType; //0 - classic, 1 - sandbox, 2 - special
    public static int money;
    public static int material; //0-5, 99 while erasing
    public static int deviceType = -1;
    public static bool draw = true; //false while the car drives
    public static bool busy; //a beam is being drawn
    public static bool eraser;
    public static bool isDoubleClick;
    public static bool available = true; //no dialog is open
    public static bool loading;
    public static bool setDoubleClick = true;
    public static bool isBigUI;

    //Dialogs
    public static bool optionsMenu, restartMenu, quitMenu, saveMenu, loadMenu, unlockedMenu, tutorialMenu, gameFinished, adsMenu, rateUs;

    //Money at start, prize of a rewarded ad, and money that may be spent for 2 and for 3 stars
    public static int[] startMoney = { 0, 200, 1000, 800, 1100, 1900, 2300, 1200, 2400, 2200, 5400, 5100, 2700, 4900, 4700, 2800, 7300, 2100, 6900, 8900, 9500, 6700, 18500, 13500, 20700, 27000, 10600, 7100, 2400, 6500, 25000 };
    public static int[] prize = { 0, 50, 100, 50, 100, 150, 200, 100, 200, 200, 500, 500, 250, 450, 450, 250, 700, 200, 650, 850, 950, 650, 1850, 1350, 2050, 2700, 1050, 700, 200, 650, 2500 };
    /// <summary>
    /// One pair per level, with the 2-star limit first and the smaller 3-star limit second. Level 1
    /// starts with 200: spending up to 175 counts for 2 stars, and up to 150 for 3.
    /// </summary>
    public static int[][] money_aim = {
        new int[] { 0, 0 }, new int[] { 175, 150 }, new int[] { 875, 750 }, new int[] { 700, 600 }, new int[] { 950, 825 }, new int[] { 1650, 1400 },
        new int[] { 2000, 1700 }, new int[] { 1025, 850 }, new int[] { 2100, 1800 }, new int[] { 1900, 1625 }, new int[] { 4750, 4100 }, new int[] { 4500, 3900 },
        new int[] { 2350, 2025 }, new int[] { 4300, 3700 }, new int[] { 4150, 3600 }, new int[] { 2475, 2150 }, new int[] { 6425, 5550 }, new int[] { 1850, 1600 },
        new int[] { 6075, 5250 }, new int[] { 7850, 6800 }, new int[] { 8400, 7300 }, new int[] { 5925, 5150 }, new int[] { 16350, 14225 }, new int[] { 11925, 10350 },
        new int[] { 18275, 15875 }, new int[] { 23875, 20750 }, new int[] { 9350, 8100 }, new int[] { 6250, 5425 }, new int[] { 2100, 1800 }, new int[] { 5750, 5000 },
        new int[] { 22100, 19200 },
    };
    //Camera: largest zoom, how far it may go sideways, and how far it may show below and above zero
    public static float[] proj_limit = { 0f, 5f, 6f, 6.5f, 8f, 8f, 9f, 10.5f, 9f, 9f, 9f, 11.5f, 11.5f, 11.5f, 12.5f, 12.5f, 13f, 11f, 13.5f, 15.5f, 15.5f, 11f, 15f, 17f, 17f, 16f, 10f, 17.5f, 10f, 14.5f, 20f };
    public static float[] posLimit = { 0f, 8f, 10f, 11f, 13f, 13f, 15f, 17f, 15f, 15f, 15f, 19f, 19f, 19f, 20f, 20f, 21f, 18f, 22f, 25f, 25f, 18f, 24f, 27f, 27f, 26f, 16f, 28f, 16f, 23f, 32f };
    public static float[] cam_y_min = { 0f, 6f, 6f, 10f, 11f, 8f, 12f, 13f, 8f, 9f, 9f, 13f, 9f, 13f, 11f, 15f, 14f, 7f, 14f, 11f, 14f, 7f, 17f, 13f, 21f, 18f, 8f, 14f, 13f, 5f, 21f };
    public static float[] cam_y_max = { 0f, 5f, 7f, 4f, 6f, 9f, 7f, 9f, 10f, 9f, 9f, 11f, 14f, 11f, 14f, 10f, 13f, 16f, 13f, 20f, 18f, 15f, 13f, 21f, 13f, 15f, 12f, 22f, 8f, 28f, 19f };

    /// <summary>
    /// Created along with the class's statics, so limArea is already filled when anything first
    /// reads Manager.instance.
    /// </summary>
    public static Manager instance = new Manager();
    public LimitedArea[][] limArea; //Where the end of a beam may be placed

    public Manager()
    {
        SetInfo();
    }

    public void SetInfo()
    {
        // Rebuilt from new objects on each call, so calling SetInfo again undoes any change made
        // to the areas. Row 0 is the empty menu row, and each level has one rectangle. Since
        // Contain includes the edges, level 1 allows x from -5 to 5 and y from -1.5 to 0.5, both
        // ends inclusive.
        limArea = new LimitedArea[][]
        {
            new LimitedArea[0],
            new LimitedArea[] { new LimitedArea(-5f, -1.5f, 5f, 0.5f) },
            new LimitedArea[] { new LimitedArea(-7f, -1.5f, 7f, 3f) },
            new LimitedArea[] { new LimitedArea(-8f, -6.5f, 8f, 0.5f) },
            new LimitedArea[] { new LimitedArea(-9.5f, -5.5f, 9.5f, 0.5f) },
            new LimitedArea[] { new LimitedArea(-9.5f, -1.5f, 9.5f, 3f) },
            new LimitedArea[] { new LimitedArea(-12f, -5.5f, 12f, 0.5f) },
            new LimitedArea[] { new LimitedArea(-14f, -4.5f, 14f, 0.5f) },
            new LimitedArea[] { new LimitedArea(-12f, -1.5f, 12f, 3.5f) },
            new LimitedArea[] { new LimitedArea(-12f, -3.5f, 12f, 3.5f) },
            new LimitedArea[] { new LimitedArea(-12f, -3f, 12f, 3f) },
            new LimitedArea[] { new LimitedArea(-13.5f, -6f, 15.5f, 4f) },
            new LimitedArea[] { new LimitedArea(-13.5f, -0.5f, 15.5f, 6f) },
            new LimitedArea[] { new LimitedArea(-14.5f, -6.5f, 16f, 4.5f) },
            new LimitedArea[] { new LimitedArea(-15f, -3.5f, 16.5f, 7f) },
            new LimitedArea[] { new LimitedArea(-15.5f, -6.5f, 16.5f, 1.5f) },
            new LimitedArea[] { new LimitedArea(-17f, -4.5f, 17.5f, 4f) },
            new LimitedArea[] { new LimitedArea(-14.5f, 1.5f, 15f, 7.5f) },
            new LimitedArea[] { new LimitedArea(-19f, -4.5f, 19f, 3.5f) },
            new LimitedArea[] { new LimitedArea(-12.5f, 1.5f, 21.5f, 8f) },
            new LimitedArea[] { new LimitedArea(-12.5f, -6f, 21.5f, 10f) },
            new LimitedArea[] { new LimitedArea(-14.5f, -5f, 15f, 13f) },
            new LimitedArea[] { new LimitedArea(-14.5f, -10.5f, 20.5f, 7f) },
            new LimitedArea[] { new LimitedArea(-23f, -1f, 23.5f, 9f) },
            new LimitedArea[] { new LimitedArea(-23f, -11.5f, 23.5f, 3.5f) },
            new LimitedArea[] { new LimitedArea(-23f, -9.5f, 23f, 7f) },
            new LimitedArea[] { new LimitedArea(-12.5f, -5f, 9.5f, 8.5f) },
            new LimitedArea[] { new LimitedArea(-12.5f, -1f, 24.5f, 8.5f) },
            new LimitedArea[] { new LimitedArea(-12.5f, -6f, 9.5f, 1f) },
            new LimitedArea[] { new LimitedArea(6f, -2.5f, 19.5f, 26f) },
            new LimitedArea[] { new LimitedArea(-28.5f, -13f, 29f, 11f) },
        };
    }

    //Puts the state of a level back before the next scene loads
    public static void Reset()
    {
        // Setting material to 0 also drops the eraser's 99. All the dialog flags are cleared on
        // the line below.
        material = 0;
        draw = true;
        busy = false;
        eraser = false;
        isDoubleClick = false;
        loading = false;
        optionsMenu = restartMenu = quitMenu = saveMenu = loadMenu = unlockedMenu = tutorialMenu = gameFinished = adsMenu = rateUs = false;
        // Empties General.records so the next level starts with no records. LoadGame clears it the
        // same way before it rebuilds.
        General.records.Clear();
    }
}
