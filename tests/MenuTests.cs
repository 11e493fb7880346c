/*
 * Checks the menu scene: the first-start device prompt, Play and the game type menu, the Special
 * lock, level selection pages, language flags, credits, achievements, music, Escape handling and
 * the debug menu. Most tests call StartMenu, click canvas buttons by path, and run frames so menu
 * transitions finish before the show dump is read. Progress is seeded beforehand as PlayerPrefs
 * keys such as "<level>star", "<level>unlocked" and "<level>specialkey", so the menu finds it when
 * the scene starts.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The menu (scene 0), through the host's menu scene.
public class MenuTests : HostTest
{
    /// <summary>
    /// Storing deviceType before the start keeps the device prompt closed. The first test shows the
    /// prompt opening when the key is absent.
    /// </summary>
    void StartMenu()
    {
        PlayerPrefs.SetInt("deviceType", 0);
        host.Start(0);
    }

    [Fact]
    public void AFirstStartAsksForTheDeviceAndKeepsTheChoice()
    {
        // No deviceType is stored here, so the prompt shows.
        host.Start(0);
        Assert.Contains("DeviceChooseCanvas: [Phone] [Tablet]", Run("show"));
        string shown = Run("click DeviceChooseCanvas/Phone", "frames 10", "show");
        Assert.Contains("MainCanvas: [Play]", shown);
        Assert.DoesNotContain("DeviceChooseCanvas", shown);
        // Choosing Phone stores 1, and the main menu follows.
        Assert.Equal(1, PlayerPrefs.GetInt("deviceType"));
    }

    [Fact]
    public void PlayStartsLevelOneUntilItHasAStarThenOffersTheGameTypes()
    {
        StartMenu();
        // Without a star on level 1, Play goes straight to scene 1 in Classic mode.
        Assert.StartsWith("scene 1 ", Run("click MainCanvas/Play", "frames 2", "show"));
        Assert.Equal((int)Types.Classic, Manager.gameType);

        // Once level 1 has a star, Play opens the game type menu instead.
        PlayerPrefs.SetInt("1star", 1);
        StartMenu();
        Assert.Contains("GameSelectMenu: [Classic]", Run("click MainCanvas/Play", "frames 10", "show"));
    }

    [Fact]
    public void SpecialOpensOnlyWithAllFiveKeys()
    {
        PlayerPrefs.SetInt("1star", 1);
        StartMenu();
        string shown = Run("click MainCanvas/Play", "frames 10", "show");
        // With no keys gathered, the Special button is locked, its count reads 0/5, and clicking
        // it does nothing.
        Assert.Contains("[Special locked] \"Special 0/5\"", shown);
        Assert.Contains("cannot click", Run("click GameSelectMenu/Special"));

        // Keys are stored per level, and these five levels give the full 5/5.
        foreach (int level in new[] { 4, 10, 12, 18, 25 }) PlayerPrefs.SetInt(level + "specialkey", 1);
        StartMenu();
        Run("click MainCanvas/Play", "frames 10");
        Assert.Contains("[Special] \"Special 5/5\"", Run("show"));
        // The Special page starts at level 26, shown dimmed.
        Assert.Contains("[LevelBox26 rgba(1, 1, 1, 0.2)]", Run("click GameSelectMenu/Special", "frames 10", "show"));
        Assert.Equal((int)Types.Special, Manager.gameType);
    }

    [Fact]
    public void LevelSelectPagesDimsLockedLevelsShowsStarsAndOpensUnlockedOnes()
    {
        // Level 1 has 3 stars and level 2 is unlocked. Level 3 has neither, so its box and star
        // are dimmed.
        PlayerPrefs.SetInt("1star", 3);
        PlayerPrefs.SetInt("2unlocked", 1);
        StartMenu();
        string page1 = Run("click MainCanvas/Play", "frames 10", "click GameSelectMenu/Classic", "frames 10", "show");
        Assert.Contains("[LevelBox1] Star:star3 \"1\"", page1);
        Assert.Contains("[LevelBox2] Star:star0 \"2\"", page1);
        Assert.Contains("[LevelBox3 rgba(1, 1, 1, 0.2)] Star:star0 rgba(1, 1, 1, 0.2)", page1);
        // The right arrow turns to the page holding level 16.
        Assert.Contains("[LevelBox16", Run("click LevelSelectionCanvas/RightArrow", "show"));
        // Back on the first page, clicking the locked level 3 loads nothing and the scene stays 0,
        // while level 2 loads scene 2.
        Assert.StartsWith("scene 0 ", Run("click LevelSelectionCanvas/LeftArrow", "click LevelSelectionCanvas/ClassicPage1/LevelBox3", "frames 2", "show"));
        Assert.StartsWith("scene 2 ", Run("click LevelSelectionCanvas/ClassicPage1/LevelBox2", "frames 2", "show"));

        StartMenu();
        // In Sandbox, level 1 shows star4 from the same prefs.
        Assert.Contains("[LevelBox1] Star:star4", Run("click MainCanvas/Play", "frames 10", "click GameSelectMenu/SandBox", "frames 10", "show"));
    }

    [Fact]
    public void AFlagChangesTheLanguageOfEveryText()
    {
        StartMenu();
        // The tr flag switches the texts at once, dims the en flag and stores Turkish as the lang
        // pref.
        string shown = Run("click MainCanvas/tr", "show");
        Assert.Contains("\"Epic Bridge Builder'e hoşgeldiniz !\"", shown);
        Assert.Contains("[en rgba(1, 1, 1, 0.5)] [tr]", shown);
        Assert.Equal((int)Lang.TURKISH, PlayerPrefs.GetInt("lang"));
    }

    [Fact]
    public void CreditsOpenAndTheirCrossReturns()
    {
        StartMenu();
        // The credits cross returns to the main menu.
        Assert.Contains("CreditsCanvas: [Cross] \"Credits\"", Run("click MainCanvas/Credits", "frames 10", "show"));
        Assert.Contains("MainCanvas: [Play]", Run("click CreditsCanvas/Cross", "frames 10", "show"));
    }

    [Fact]
    public void AchievementsGreyTheOnesNotEarnedAndDescribeTheChosenOne()
    {
        // Stars on levels 1 to 5 earn achievement 0 but not achievement 1, which stays grey.
        for (int level = 1; level <= 5; level++) PlayerPrefs.SetInt(level + "star", 1);
        StartMenu();
        // Clicking achievement 1 shows its description.
        string shown = Run("click MainCanvas/Achievements", "frames 10", "click AchievementCanvas/1", "show");
        Assert.Contains("[0] [1 rgba(0.5, 0.5, 0.5, 1)]", shown);
        Assert.Contains("\"Challenger: Defeat first 15 levels.\"", shown);
    }

    [Fact]
    public void TheMusicButtonMutesAndTheOtherBringsTheVolumeBack()
    {
        // Music starts at 0.7. Muting sets both the volume and the pref to 0, and the other button
        // brings 0.7 back to both.
        PlayerPrefs.SetFloat("music", 0.7f);
        StartMenu();
        Assert.Contains("MusicCanvas: [NoMusicButton]", Run("click MusicCanvas/MusicButton", "show"));
        Assert.Equal(0f, Music.GetVolume());
        Assert.Equal(0f, PlayerPrefs.GetFloat("music"));
        Assert.Contains("MusicCanvas: [MusicButton]", Run("click MusicCanvas/NoMusicButton", "show"));
        Assert.Equal(0.7f, Music.GetVolume());
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("music"));
    }

    [Fact]
    public void EscapeGoesBackAndOnTheMainMenuAsksToQuit()
    {
        StartMenu();
        // Escape from credits returns to the main menu. On the main menu it opens the quit dialog
        // instead.
        Assert.Contains("MainCanvas: [Play]", Run("click MainCanvas/Credits", "frames 10", "key Escape", "frames 10", "show"));
        Assert.Contains("QuitCanvas: [YesButton] [NoButton] [Cross]", Run("key Escape", "frames 10", "show"));
        Assert.Contains("MainCanvas: [Play]", Run("click QuitCanvas/NoButton", "frames 10", "show"));
        // Confirming quit requests the application quit, and the prefs file exists afterwards.
        Run("key Escape", "frames 10", "click QuitCanvas/YesButton");
        Assert.True(Application.quitRequested);
        Assert.True(File.Exists(PlayerPrefs.path));
    }

    [Fact]
    public void TheDebugMenuSetsALevelsProgressAndItsStoredSolutionLoads()
    {
        StartMenu();
        // The admin button has to be activated before it can be clicked.
        Run("activate BackgroundCanvas/AdminButton", "click BackgroundCanvas/AdminButton", "frames 10");
        // Three steps right from level 1 reach level 4.
        Assert.Contains("\"Level 4\"", Run("click AdminCanvas/rightButton", "click AdminCanvas/rightButton", "click AdminCanvas/rightButton", "show"));
        // Star2, Unlock and keyGather write level 4's star, unlock and key prefs. OverwriteSave
        // stores a solution for level 4.
        Run("click AdminCanvas/Star2", "click AdminCanvas/Unlock", "click AdminCanvas/keyGather", "click AdminCanvas/OverwriteSave");
        Assert.Equal(2, PlayerPrefs.GetInt("4star"));
        Assert.Equal(1, PlayerPrefs.GetInt("4unlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("4specialkey"));
        // Lock stores 0, and keyLost stores -1.
        Run("click AdminCanvas/Lock", "click AdminCanvas/keyLost");
        Assert.Equal(0, PlayerPrefs.GetInt("4unlocked"));
        Assert.Equal(-1, PlayerPrefs.GetInt("4specialkey"));

        host.Start(4);
        // Loading the stored solution puts 17 beams on level 4 and leaves 275 of its 1100.
        string loaded = Run("click Buttons/LoadButton", "show");
        Assert.Contains("\"Game loaded successfully.\"", loaded);
        Assert.Equal(17, loaded.Split("\nbeam ").Length - 1);
        Assert.Contains("\"275/1100\"", loaded);
        // The beams' ends use four distinct anchors.
        var ends = GameObject.FindGameObjectsWithTag("Beam").Select(g => g.GetComponent<Beam>()).SelectMany(b => new[] { b.start, b.end });
        Assert.Equal(4, ends.Where(s => s.name == "Anchor").Distinct().Count());

        host.Start(0);
        // DeleteSave on the rightmost level leaves level 4's save alone. Going back to level 4 and
        // deleting there removes snap4.
        Run("activate BackgroundCanvas/AdminButton", "click BackgroundCanvas/AdminButton", "frames 10", "click AdminCanvas/rightMost", "click AdminCanvas/DeleteSave");
        Assert.True(PlayerPrefs.HasKey("snap4"));
        Run("click AdminCanvas/leftMost", "click AdminCanvas/rightButton", "click AdminCanvas/rightButton", "click AdminCanvas/rightButton", "click AdminCanvas/DeleteSave");
        Assert.False(PlayerPrefs.HasKey("snap4"));
    }
}
