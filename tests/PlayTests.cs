/*
 * Checks play mode in level scenes: starting and stopping the drive, winning and losing, broken
 * joints, options, tutorials and unlock popups, the rate prompt, rewarded and interstitial ads,
 * Escape and reload, special keys, stars and achievements. Tests switch between drawing and
 * driving with CarButton and PenButton, and place the car with move to reach the finish or fall
 * below the level. Ad outcomes come from Advertisement.MakeReady, which readies one result that
 * the next Show consumes, and network reach is set through Application.internetReachability.
 * Results are read from the show dump and from the PlayerPrefs keys the game writes.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// Playing a level, then the rules it rests on. No physics here: `move` puts the car where it would drive.
public class PlayTests : HostTest
{
    [Fact]
    public void TheCarButtonStartsTheDriveAndThePenPutsEverythingBack()
    {
        // Driving with no beams still starts the engine but shows a hint. Garbage and Save are
        // dimmed, Pen replaces Car, and the grid is removed.
        StartLevel(3);
        string driving = Run("click Buttons/CarButton", "show");
        Assert.Contains("\"Draw some beams from anchor points.\"", driving);
        Assert.Contains("[PenButton] [GarbageButton rgba(1, 1, 1, 0.5)] [SaveButton rgba(1, 1, 1, 0.5)]", driving);
        Assert.Contains("engine on", driving);
        Assert.Null(GameObject.Find("Grid"));

        Run("click Buttons/PenButton");
        // A single beam from the snap at (-7, -0.5).
        Draw("-7 -0.5", "-4.5 -0.5");
        // While the car drives, the beam carries two hinge joints.
        Run("click Buttons/CarButton", "move Car3 0 0.5");
        GameObject beam = GameObject.FindGameObjectsWithTag("Beam")[0];
        Assert.Equal(2, beam.GetComponents<HingeJoint2D>().Length);
        // Back in drawing mode the joints are removed and the body is fully frozen. The buttons
        // are bright again, the grid returns, and one car is back at its start (-10, 0.5) with the
        // engine off.
        string drawing = Run("click Buttons/PenButton", "show");
        Assert.Empty(beam.GetComponents<HingeJoint2D>());
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, beam.GetComponent<Rigidbody2D>().constraints);
        Assert.Contains("[CarButton] [GarbageButton] [SaveButton]", drawing);
        Assert.Contains("car Car3(Clone) (-10, 0.5) engine off", drawing);
        Assert.Equal(1, Count(drawing, "car "));
        Assert.NotNull(GameObject.Find("Grid"));
    }

    [Fact]
    public void TheCarAtTheFinishWinsStarsUnlocksTheNextLevelAndOffersTheWayOn()
    {
        StartLevel(3);
        Draw("-7 -0.5", "-4.5 -0.5");
        // Reaching x 10 wins level 3. Having spent only 50 of 800 earns 3 stars, stores level 4 as
        // unlocked and sets Ropeless3 to 1.
        string won = Run("click Buttons/CarButton", "move Car3 10 0.5", "show");
        Assert.Contains("WinCanvas: [Cross] [SaveButton] [PenButton] [LevelsButton] [NextButton] StarImage:stars3", won);
        Assert.Contains("engine off", won);
        Assert.Equal(3, PlayerPrefs.GetInt("3star"));
        Assert.Equal(1, PlayerPrefs.GetInt("4unlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("Ropeless3"));

        // Saving from the win dialog stores the single non-anchor snap at (-4.5, -0.5).
        Assert.Contains("\"Progress is saved.\"", Run("click WinCanvas/SaveButton", "show"));
        Assert.Equal("0,-4.5,-0.5:", PlayerPrefs.GetString("snap3"));
        // Each new drive to the finish reopens the win dialog, so its other buttons can be tried.
        Run("click Buttons/CarButton", "move Car3 10 0.5");
        Assert.Contains("[CarButton]", Run("click WinCanvas/PenButton", "show"));
        Run("click Buttons/CarButton", "move Car3 10 0.5");
        // Next loads scene 4, whose rate prompt has to be closed before driving.
        Assert.StartsWith("scene 4 ", Run("click WinCanvas/NextButton", "frames 2", "show"));
        Run("click RateCanvas/Cross", "click Buttons/CarButton", "move Car4 11.5 0.5");
        // LevelsButton opens level selection, where level 4 now shows 3 stars.
        Assert.Contains("[LevelBox4] Star:star3", Run("click WinCanvas/LevelsButton", "frames 2", "show"));

        host.Start(25);
        // In level 25, the win dialog shows Next switched off and dimmed.
        Assert.Contains("[NextButton off rgba(1, 1, 1, 0.5)]", Run("click Buttons/CarButton", "move Car25 25 3.5", "frames 2", "show"));
    }

    [Fact]
    public void InSandboxTheFinishOnlySaysSo()
    {
        StartLevel(3);
        // Switching to Sandbox after the start makes the finish show only a message, with no win
        // dialog and no stars stored.
        Manager.gameType = (int)Types.Sandbox;
        string shown = Run("click Buttons/CarButton", "move Car3 10 0.5", "show");
        Assert.Contains("\"Level successful.\"", shown);
        Assert.DoesNotContain("WinCanvas", shown);
        Assert.False(PlayerPrefs.HasKey("3star"));
    }

    [Fact]
    public void ABrokenJointExplodesAtItsBodyAndThePenPutsTheBeamBack()
    {
        StartLevel(3);
        Draw("-7 -0.5", "-4.5 -0.5");
        // Breaking joint 0 shows an explosion at (-7, -0.5) and starts the beam's sound.
        string broken = Run("click Buttons/CarButton", "break 0", "show");
        Assert.Contains("explosion (-7, -0.5)", broken);
        GameObject beam = GameObject.FindGameObjectsWithTag("Beam")[0];
        Assert.True(beam.GetComponent<AudioSource>().isPlaying);
        // Moving the beam away and running 60 frames adds no further explosion.
        beam.transform.position = new Vector3(-5, -3, 0);
        Assert.DoesNotContain("explosion", Run("frames 60", "show"));
        // The pen puts the beam back at its midpoint, (-7 + -4.5) / 2 = -5.75, and removes every
        // joint.
        Run("click Buttons/PenButton");
        Assert.Equal(new Vector3(-5.75f, -0.5f, 0), beam.transform.position);
        Assert.Empty(beam.GetComponents<Joint2D>());
    }

    [Fact]
    public void ACarFallingBelowTheLevelLosesAndTheLoseDialogLeadsOn()
    {
        StartLevel(3);
        // Falling to y -7 loses the level: the lose dialog opens, the engine stops, and no star is
        // stored.
        string lost = Run("click Buttons/CarButton", "move Car3 0 -7", "show");
        Assert.Contains("LoseCanvas: [Cross] [SaveButton] [PenButton] [LevelsButton] [NextButton]", lost);
        Assert.Contains("engine off", lost);
        Assert.False(PlayerPrefs.HasKey("3star"));
        // The pen puts the car back at (-10, 0.5).
        Assert.Contains("car Car3(Clone) (-10, 0.5) engine off", Run("click LoseCanvas/PenButton", "show"));
        // Each new fall reopens the lose dialog, so Save and Levels can be tried.
        Run("click Buttons/CarButton", "move Car3 0 -7", "frames 2");
        Assert.Contains("\"Progress is saved.\"", Run("click LoseCanvas/SaveButton", "show"));
        Run("click Buttons/CarButton", "move Car3 0 -7", "frames 2");
        Assert.Contains("LevelSelectionCanvas", Run("click LoseCanvas/LevelsButton", "frames 2", "show"));
    }

    [Fact]
    public void OptionsApplyAtOnceAndAreSavedOnClose()
    {
        StartLevel(3);
        // Sliders and the double-click toggle apply at once, but the prefs are written only when
        // the dialog closes.
        Run("click Buttons/OptionsButton", "set OptionsCanvas/MusicSlider 0.4", "set OptionsCanvas/SoundSlider 0.3", "set OptionsCanvas/Toggle1 False");
        Assert.Equal(0.4f, Music.GetVolume());
        Assert.False(Manager.setDoubleClick);
        Run("click OptionsCanvas/Cross");
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("music"));
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("sound"));
        Assert.Equal(0, PlayerPrefs.GetInt("setDoubleClick"));

        // Escape also closes options and saves them, here the quality.
        Run("click Buttons/OptionsButton", "set OptionsCanvas/QualitySlider 2", "key Escape");
        Assert.Equal(2, PlayerPrefs.GetInt("quality"));
        StartLevel(3);
        // A restarted level reads the saved values back into the controls.
        Assert.Contains("SoundSlider=0.3 MusicSlider=0.4 QualitySlider=2 SensitivitySlider=1 Toggle=False Toggle1=False", Run("click Buttons/OptionsButton", "show"));
    }

    [Fact]
    public void TutorialsTurnPagesAndLevelsWithANewMaterialSayItIsUnlocked()
    {
        // Level 1 opens a four-page tutorial. Before is locked on the first page, and the last
        // page replaces Next with Finish.
        host.Start(1);
        Assert.Contains("TutorialCanvas: [Cross] [NextButton] [BeforeButton locked] TutorialImage:tutorial0 \"Click and draw beams", Run("show"));
        Assert.Contains("TutorialImage:tutorial1 \"Use triangles to make it solid.\"", Run("click TutorialCanvas/NextButton", "show"));
        string last = Run("click TutorialCanvas/NextButton", "click TutorialCanvas/NextButton", "show");
        Assert.Contains("[Cross] [BeforeButton] [FinishButton] TutorialImage:tutorial3", last);
        Assert.Contains("TutorialImage:tutorial2", Run("click TutorialCanvas/BeforeButton", "show"));
        // Finishing closes the tutorial, with the time scale at 1.
        string finished = Run("click TutorialCanvas/NextButton", "click TutorialCanvas/FinishButton", "show");
        Assert.DoesNotContain("TutorialCanvas", finished);
        Assert.StartsWith("scene 1  timeScale 1", finished);

        host.Start(15);
        // Level 15's tutorial has a single page, so Before is locked and Finish shows at once.
        Assert.Contains("[Cross] [BeforeButton locked] [FinishButton] TutorialImage:tutorial7 \"Use the lifting force", Run("show"));
        host.Start(22);
        // Level 22 opens the popup for the unlocked material 4, and its cross closes it.
        Assert.Contains("UnlockedCanvas: [Cross] UnlockedThing:unlocked4 \"Carbon-fiber Unlocked !\"", Run("show"));
        Assert.DoesNotContain("UnlockedCanvas", Run("click UnlockedCanvas/Cross", "show"));
    }

    [Fact]
    public void TheRatePromptInLevelFourOpensTheStoreAsksLaterOrNeverAgain()
    {
        // Level 4 opens the rate prompt. Rating opens the store page, and the prompt does not come
        // back.
        host.Start(4);
        string rated = Run("click RateCanvas/RateButton", "show");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.tortenia.epicbridgebuilder", rated);
        Assert.DoesNotContain("RateCanvas", rated);
        host.Start(4);
        Assert.DoesNotContain("RateCanvas", Run("show"));

        PlayerPrefs.DeleteKey("ratetheapp");
        host.Start(4);
        // Later stores today's date, and the prompt stays away while that date holds.
        Run("click RateCanvas/LaterButton");
        Assert.Equal(DateTime.Now.ToString("MM/dd/yyyy"), PlayerPrefs.GetString("ratemyapp_date"));
        host.Start(4);
        Assert.DoesNotContain("RateCanvas", Run("show"));
        // An older stored date brings the prompt back, and NoAsk stores ratetheapp as 1.
        PlayerPrefs.SetString("ratemyapp_date", "01/01/2000");
        host.Start(4);
        Assert.Contains("RateCanvas: [Cross] [NoAskButton] [LaterButton] [RateButton]", Run("show"));
        Run("click RateCanvas/NoAskButton");
        Assert.Equal(1, PlayerPrefs.GetInt("ratetheapp"));
    }

    [Fact]
    public void RewardedAdsGiveThePrizeOrTheHintAndOfflineShowTheNetworkError()
    {
        StartLevel(3);
        // Offline, the dollar button shows the network error result image.
        Assert.Contains("AdsCanvas: [Cross] ResultImage:adsResult0 \"Network Error!", Run("click MoneyDisplay/DollarButton", "show"));
        Run("click AdsCanvas/Cross");

        // Online with a finished ad, the reward adds 50 to level 3's 800, giving 850, and the
        // dollar button then goes away.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Advertisement.MakeReady(ShowResult.Finished);
        string rewarded = Run("click MoneyDisplay/DollarButton", "show");
        Assert.Contains("ResultImage:adsResult2 \"Reward Earned! +50$\"", rewarded);
        Assert.Equal(850, Manager.money);
        Assert.DoesNotContain("[DollarButton]", Run("click AdsCanvas/Cross", "show"));

        StartLevel(3);
        // A skipped ad gives no hint. A finished one unlocks the hint and adds the Hint object.
        Advertisement.MakeReady(ShowResult.Skipped);
        Assert.Contains("\"Ads skipped!", Run("click MoneyDisplay/HintButton", "show"));
        Advertisement.MakeReady(ShowResult.Finished);
        Assert.Contains("\"Hint unlocked!\"", Run("click AdsCanvas/Cross", "click MoneyDisplay/HintButton", "show"));
        Assert.NotNull(GameObject.Find("Hint"));
    }

    [Fact]
    public void NextShowsAnInterstitialAfterLevelThreeAtMostEveryFiveMinutes()
    {
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        StartLevel(3);
        Advertisement.MakeReady(ShowResult.Finished);
        // Next after level 3 leaves the readied ad unshown.
        Run("click Buttons/CarButton", "move Car3 10 0.5", "click WinCanvas/NextButton", "frames 2");
        Assert.True(Advertisement.IsReady());
        // Next after level 4 shows the ad, which consumes the ready result. It stores the time in
        // ads_time, within 5 seconds of calculateSeconds.
        Run("click RateCanvas/Cross", "click Buttons/CarButton", "move Car4 11.5 0.5", "click WinCanvas/NextButton", "frames 2");
        Assert.False(Advertisement.IsReady());
        int shownAt = PlayerPrefs.GetInt("ads_time");
        Assert.True(Math.Abs(shownAt - Tool.calculateSeconds()) < 5);

        Advertisement.MakeReady(ShowResult.Finished);
        // Level 5 opens with an unlock popup. Its Next comes within five minutes of the last ad,
        // so no ad is shown and ads_time is unchanged.
        Run("click UnlockedCanvas/Cross", "click Buttons/CarButton", "move Car5 11.5 0.5", "click WinCanvas/NextButton", "frames 2");
        Assert.True(Advertisement.IsReady());
        Assert.Equal(shownAt, PlayerPrefs.GetInt("ads_time"));
    }

    [Fact]
    public void EscapeClosesADialogOrAsksToQuitAndRReloadsTheLevel()
    {
        StartLevel(3);
        // Escape closes options and saves the sound slider.
        Run("click Buttons/OptionsButton", "set OptionsCanvas/SoundSlider 0.5");
        string closed = Run("key Escape", "show");
        Assert.DoesNotContain("OptionsCanvas", closed);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("sound"));
        // With no dialog open, Escape asks to quit, and a second Escape closes the quit dialog.
        Assert.Contains("QuitCanvas: [Cross] [YesButton] [NoButton]", Run("key Escape", "show"));
        Assert.DoesNotContain("QuitCanvas", Run("key Escape", "show"));

        Draw("-7 -0.5", "-4.5 -0.5");
        // R reloads the level: the beam is gone and the full 800 is back.
        string reloaded = Run("key R", "frames 2", "show");
        Assert.Equal(0, Count(reloaded, "beam "));
        Assert.Contains("\"800/800\"", reloaded);

        // Confirming quit from a level goes to level selection.
        Run("key Escape", "frames 2", "click QuitCanvas/YesButton", "frames 2");
        Assert.Contains("LevelSelectionCanvas: [LeftArrow]", Run("show"));
    }

    [Fact]
    public void AGatheredKeyIsKeptOnlyByAWinAndThenNoLongerAppears()
    {
        // Level 4 has a key at (0, 0.5). The car reaching it removes it, and the pen puts it back.
        host.Start(4);
        Assert.Contains("key (0, 0.5)", Run("show"));
        Assert.DoesNotContain("key (", Run("click Buttons/CarButton", "move Car4 0 0.5", "show"));
        Assert.Contains("key (0, 0.5)", Run("click Buttons/PenButton", "show"));
        // A key gathered before a fall is not stored, so the pref reads -1.
        Run("click Buttons/CarButton", "move Car4 0 0.5", "move Car4 0 -7");
        Assert.Equal(-1, PlayerPrefs.GetInt("4specialkey", -1));

        host.Start(4);
        // Gathering the key and then winning stores 1.
        Run("click Buttons/CarButton", "move Car4 0 0.5", "move Car4 11.5 0.5");
        Assert.Equal(1, PlayerPrefs.GetInt("4specialkey"));
        // After that the key no longer appears, and the Special count reads 1/5.
        host.Start(4);
        Assert.DoesNotContain("key (", Run("show"));
        PlayerPrefs.SetInt("deviceType", 0);
        PlayerPrefs.SetInt("1star", 1);
        host.Start(0);
        Assert.Contains("\"Special 1/5\"", Run("click MainCanvas/Play", "frames 10", "show"));
    }

    [Fact]
    public void StarsComeFromTheMoneySpentAndTheBestIsKept()
    {
        StartLevel(3);
        // With 650 of 800 spent, the win gives 2 stars.
        Manager.money = 800 - 650;
        Run("click Buttons/CarButton", "move Car3 10 0.5");
        Assert.Equal(2, PlayerPrefs.GetInt("3star"));
        StartLevel(3);
        // With 701 spent, the win shows 1 star, but the stored best stays 2.
        Manager.money = 800 - 701;
        Assert.Contains("StarImage:stars1", Run("click Buttons/CarButton", "move Car3 10 0.5", "show"));
        Assert.Equal(2, PlayerPrefs.GetInt("3star"));
    }

    [Fact]
    public void AnAchievementPopsUpOnceWhenItIsEarned()
    {
        // Stars on levels 1 to 4 plus a win on level 5 earn achievement 0, Rookie, with a popup.
        for (int level = 1; level <= 4; level++) PlayerPrefs.SetInt(level + "star", 1);
        StartLevel(5);
        Assert.Contains("AchievementCanvas: Image:achievement0 \"Rookie\"", Run("click Buttons/CarButton", "move Car5 11.5 0.5", "frames 30", "show"));
        Assert.Equal(1, PlayerPrefs.GetInt("achievement0"));
        // A second win finds achievement0 already stored as 1, so no popup opens.
        StartLevel(5);
        Assert.DoesNotContain("AchievementCanvas", Run("click Buttons/CarButton", "move Car5 11.5 0.5", "frames 30", "show"));
    }
}
