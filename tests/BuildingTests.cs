/*
 * Drives level scenes through host commands to check bridge building: drawing beams between snaps,
 * what they cost against the level budget, material locks, erasing, undo, restart, save and load,
 * and camera pan and zoom. Each test starts a level with StartLevel, acts through Run or Draw, and
 * reads the printed show dump, either matching fragments or counting lines with Count. Some checks
 * read state directly instead, such as Manager.money, PlayerPrefs keys or a spawned particle
 * system. Money shows as "remaining/budget" text, and level 1 starts with a budget of 200.
 */
using UnityEngine;
using Xunit;

// Building the bridge in a level, then the rules it rests on.
public class BuildingTests : HostTest
{
    [Fact]
    public void ABeamDrawnFromABaseSnapIsChargedByMaterialAndLength()
    {
        // In level 1 the press at (-4, -0.5) lands on an existing snap, so dragging from it starts
        // a beam of the active material, material 0.
        StartLevel(1);
        // While the beam is dragged, the preview shows its price with a minus sign. It also shows
        // a green beam at the midpoint (-2.5, -0.5), unlike the red preview in the refusal test
        // below.
        string dragging = Run("down -4 -0.5", "drag -1 -0.5", "show");
        Assert.Contains("\"-50$\"", dragging);
        Assert.Contains("beam 0: material 0 at (-2.5, -0.5) green", dragging);
        // Letting go places the 3-unit beam and adds a snap at its free end (-1, -0.5). It takes
        // 50 from 200, leaving 150.
        string shown = Run("up -1 -0.5", "show");
        Assert.Contains("beam 0: material 0 (-4, -0.5)-(-1, -0.5)\n", shown);
        Assert.Contains("snap 0 (-1, -0.5)", shown);
        Assert.Contains("\"150/200\"", shown);
    }

    [Fact]
    public void MaterialsAreLockedByLevelAndRopeHasNoSolidity()
    {
        // Level 12 has material 3 unlocked but not 4 or 5, so only those two carry a padlock.
        StartLevel(12);
        string shown = Run("show");
        Assert.Contains("[m3] [m4] padLock4:padlock [m5] padLock5:padlock", shown);
        Assert.DoesNotContain("padLock3", shown);
        // Clicking the locked material 4 leaves material 0 active, shown as m0a.
        Assert.Contains("[m0a]", Run("click ResourcesCanvas/m4", "show"));
        // With material 3 active, neither Solid nor NonSolid button is shown.
        shown = Run("click ResourcesCanvas/m3", "show");
        Assert.Contains("[m3a]", shown);
        Assert.DoesNotContain("Solid", shown);
        // In NonSolid mode the buttons show NonSolidActive, and the beam is drawn at half alpha.
        shown = Run("click ResourcesCanvas/m2", "click Buttons/NonSolid", "down -7.5 5", "up -3.5 5", "show");
        Assert.Contains("[Solid] [NonSolidActive]", shown);
        Assert.Contains("beam 0: material 2 (-7.5, 5)-(-3.5, 5) rgba(1, 1, 1, 0.5)", shown);
    }

    [Fact]
    public void TheEraserRemovesABeamWithItsMoneyAndLooseSnapsAndSoDoesADoubleClick()
    {
        StartLevel(1);
        // This beam starts at the first beam's free snap at (-1, -0.5) and adds a new snap at
        // (1.5, -0.5).
        Draw("-4 -0.5", "-1 -0.5");
        Draw("-1 -0.5", "1.5 -0.5");
        // The tap at (0.25, -0.5) is the midpoint of the second beam, between -1 and 1.5. Erasing
        // it refunds its 50, bringing money back to 150. It also removes snap 1 at 1.5, which no
        // other beam uses, while snap 0 stays for the first beam.
        string shown = Run("click Buttons/EraserButton", "tap 0.25 -0.5", "show");
        Assert.Contains("[EraserActiveButton]", shown);
        Assert.Equal(1, Count(shown, "beam "));
        Assert.DoesNotContain("snap 1", shown);
        Assert.Contains("\"150/200\"", shown);
        // Erasing spawns a Bomb whose Burst particle system has emitted 3 particles.
        Assert.Equal(3, GameObject.Find("Bomb(Clone)").transform.Find("Burst").GetComponent<ParticleSystem>().emitted);

        // Choosing a material leaves eraser mode. Two taps on the remaining beam's midpoint then
        // erase it while double click is on, bringing money back to 200.
        shown = Run("click ResourcesCanvas/m0", "tap -2.5 -0.5", "tap -2.5 -0.5", "show");
        Assert.Equal(0, Count(shown, "beam "));
        Assert.Contains("\"200/200\"", shown);
        // A level started after setDoubleClick is stored as 0 keeps the beam through the same
        // double tap.
        PlayerPrefs.SetInt("setDoubleClick", 0);
        StartLevel(1);
        Draw("-4 -0.5", "-1 -0.5");
        Assert.Equal(1, Count(Run("tap -2.5 -0.5", "tap -2.5 -0.5", "show"), "beam "));
    }

    [Fact]
    public void UndoTakesBackAddsAndErasesDownToAnEmptyLevel()
    {
        StartLevel(1);
        Draw("-4 -0.5", "-1 -0.5");
        // Erase the only beam, then leave eraser mode.
        Run("click Buttons/EraserButton", "tap -2.5 -0.5", "click ResourcesCanvas/m0");
        // The first undo reverses the erase, bringing the beam back between the same points.
        Assert.Contains("beam 0: material 0 (-4, -0.5)-(-1, -0.5)", Run("click Buttons/ReverseButton", "show"));
        // The second undo reverses the add, which also returns its 50.
        string shown = Run("click Buttons/ReverseButton", "show");
        Assert.Equal(0, Count(shown, "beam "));
        Assert.Contains("\"200/200\"", shown);

        // An erased beam whose add record is left behind (its erase could not be undone, the place being taken) does not stop undo
        Draw("4 -0.5", "2 -0.5");
        // This beam from (4, -0.5) to (3.5, 0.5) has its midpoint at (3.75, 0), where it is erased
        // below.
        Draw("4 -0.5", "3.5 0.5");
        Draw("-4 -0.5", "-1 -0.5");
        Run("click Buttons/EraserButton", "tap -2.5 -0.5", "frames 2", "click ResourcesCanvas/m0");
        // The same beam is drawn again in the place just freed.
        Draw("-4 -0.5", "-1 -0.5");
        Run("click Buttons/EraserButton", "tap -2.5 -0.5", "frames 2", "tap 3.75 0", "frames 2");
        // Seven undos, one for each action above: four draws and three erases.
        for (int i = 0; i < 7; i++) Run("click Buttons/ReverseButton");
        shown = Run("show");
        Assert.Equal(0, Count(shown, "beam "));
        Assert.Contains("\"200/200\"", shown);
    }

    [Fact]
    public void RestartAsksThenClearsTheBridgeAndResetsMoneyAndCar()
    {
        StartLevel(1);
        Draw("-4 -0.5", "-1 -0.5");
        // The car is moved off its start so that the reset can be seen.
        Run("move Car1 0 3");
        // The garbage button only opens a confirmation dialog.
        Assert.Contains("RestartCanvas: [Cross] [YesButton] [NoButton]", Run("click Buttons/GarbageButton", "show"));
        // Confirming removes every beam and the snap they made, leaving the two anchors. It
        // refills the budget and puts back a single car at (-7, 0.5).
        string shown = Run("click RestartCanvas/YesButton", "show");
        Assert.Equal(0, Count(shown, "beam "));
        Assert.Equal(2, Count(shown, "snap Anchor"));
        Assert.Equal(2, Count(shown, "snap "));
        Assert.Contains("\"200/200\"", shown);
        Assert.Contains("car Car1(Clone) (-7, 0.5)", shown);
        Assert.Equal(1, Count(shown, "car "));
    }

    [Fact]
    public void SaveAsksBeforeOverwritingAndLoadAsksWhenBeamsExist()
    {
        StartLevel(1);
        // With nothing saved for the level, loading only reports that.
        Assert.Contains("\"No saved games.\"", Run("click Buttons/LoadButton", "show"));
        Draw("-4 -0.5", "-1 -0.5");
        // The first save needs no confirmation.
        Assert.Contains("\"Progress is saved.\"", Run("click Buttons/SaveButton", "show"));
        Draw("-1 -0.5", "1.5 -0.5");
        // Saving again over an existing save opens SaveCanvas to confirm the overwrite.
        Assert.Contains("SaveCanvas:", Run("click Buttons/SaveButton", "show"));
        Run("click SaveCanvas/YesButton");
        Draw("1.5 -0.5", "4 -0.5");
        // Load asks for confirmation first, because beams are on the level.
        Assert.Contains("LoadCanvas:", Run("click Buttons/LoadButton", "show"));
        // Loading restores the two saved beams and drops the third. Money becomes 200 minus 2 × 50
        // = 100.
        string shown = Run("click LoadCanvas/YesButton", "show");
        Assert.Contains("\"Game loaded successfully.\"", shown);
        Assert.Equal(2, Count(shown, "beam "));
        Assert.Contains("\"100/200\"", shown);
    }

    [Fact]
    public void DragPansAndTheWheelZoomsWithinTheLevelsLimits()
    {
        StartLevel(1);
        // Level 1 opens with the camera at (0, -0.5) and size 5, and scrolling out does not go
        // past 5.
        Assert.Contains("camera (0, -0.5) size 5\n", Run("scroll -1", "show"));
        // Two steps of scrolling in bring the size to 4.7.
        Assert.Contains("size 4.7\n", Run("scroll 1", "scroll 1", "show"));
        // A leftward drag from (0, 2) pans the camera to the right, to x 0.558, without drawing a
        // beam.
        Assert.Contains("camera (0.558, -0.5) size 4.7", Run("down 0 2", "drag -3 2", "up -3 2", "show"));
        // Five more steps in stop at size 4.
        Assert.Contains("size 4\n", Run("scroll 1", "scroll 1", "scroll 1", "scroll 1", "scroll 1", "show"));
    }

    [Fact]
    public void SandboxHasUnlimitedMoneyNoMoneyDisplayAndItsOwnSaves()
    {
        // A stored deviceType skips the device prompt, and a star on level 1 makes Play open the
        // game type menu.
        PlayerPrefs.SetInt("deviceType", 0);
        PlayerPrefs.SetInt("1star", 1);
        PlayerPrefs.SetInt("6unlocked", 1);
        host.Start(0);
        string shown = Run("click MainCanvas/Play", "frames 10", "click GameSelectMenu/SandBox", "frames 10", "click LevelSelectionCanvas/ClassicPage1/LevelBox1", "frames 2", "show");
        // Sandbox shows no money display.
        Assert.DoesNotContain("MoneyDisplay", shown);
        // In Sandbox, material 2 shows a padlock.
        Assert.Contains("[m1] [m2] padLock2:padlock", shown);
        Draw("-4 -0.5", "-1 -0.5");
        // Sandbox money starts at 99999999, and a 3-unit beam still takes its 50.
        Assert.Equal(99999999 - 50, Manager.money);
        Run("click Buttons/SaveButton");
        // Sandbox saves go under keys ending in "sandbox", so the classic key snap1 stays unset.
        Assert.Equal("0,-1,-0.5:", PlayerPrefs.GetString("snap1sandbox"));
        Assert.False(PlayerPrefs.HasKey("snap1"));
    }

    [Fact]
    public void AShortBeamCostsHalfAndGivesBackWhatItCost()
    {
        StartLevel(1);
        // A diagonal about 1.41 long costs 25, half the 50 of a 3-unit beam.
        Draw("-4 -0.5", "-3 0.5");
        Assert.Equal(175, Manager.money);
        // Erasing refunds exactly the 25 that was paid.
        Run("click Buttons/EraserButton", "tap -3.5 0");
        Assert.Equal(200, Manager.money);
        Run("click ResourcesCanvas/m0");
        // A 1.5-unit beam also costs 25. The next beam, 3 units long, costs 50, leaving 125.
        Draw("-4 -0.5", "-2.5 -0.5");
        Assert.Equal(175, Manager.money);
        Draw("-2.5 -0.5", "0.5 -0.5");
        Assert.Equal(125, Manager.money);
    }

    [Fact]
    public void ABeamIsRefusedOutsideTheAreaWithoutMoneyAndAcrossGroundOrAnotherBeam()
    {
        StartLevel(1);
        // The preview down to (-5, -1.5) is priced at 25 and drawn red.
        Assert.Contains("\"-25$\" red", Run("down -4 -0.5", "drag -5 -1.5", "show"));
        // Letting go there places nothing and shows no area warning.
        string shown = Run("up -5 -1.5", "show");
        Assert.DoesNotContain("\"That area", shown);
        Assert.Equal(0, Count(shown, "beam "));
        Draw("-4 -0.5", "-1 -0.5");
        // The same span drawn in reverse is refused, so the count stays at 1.
        Draw("-1 -0.5", "-4 -0.5");
        Assert.Equal(1, Count(Run("show"), "beam "));
        // A beam ending at x -6 is refused as being outside the allowed area.
        Assert.Contains("\"That area is not allowed.\"", Draw("-4 -0.5", "-6 -0.5") + Run("show"));
        // With 20 left, a one-unit beam is refused for lack of money.
        Manager.money = 20;
        Assert.Contains("\"No money left.\"", Draw("-1 -0.5", "0 -0.5") + Run("show"));
        Assert.Equal(1, Count(Run("show"), "beam "));
    }

    [Fact]
    public void SavesKeepTheThreeBeamKindsAndACorruptSaveChangesNothing()
    {
        StartLevel(1);
        Draw("-4 -0.5", "-1 -0.5");
        Draw("-1 -0.5", "1.5 -0.5");
        Draw("1.5 -0.5", "4 -0.5");
        Run("click Buttons/SaveButton");
        // The save lists only the two non-anchor snaps, each record ended by a colon.
        Assert.Equal("0,-1,-0.5:1,1.5,-0.5:", PlayerPrefs.GetString("snap1"));
        // Each of the three beam records ends in True, as all three beams were drawn solid.
        Assert.Equal("1,0,-2.5,-0.5,0,0,-4,-0.5,True:0,1,0.25,-0.5,0,0,1,True:2,2,2.75,-0.5,0,1,4,-0.5,True:", PlayerPrefs.GetString("beam1"));

        // The snaps are renamed a and b and moved to new points. The beam records refer to them by
        // those names, so the loaded beams end at (0, 0.5) and (2, 0.5).
        PlayerPrefs.SetString("snap1", "a,0,0.5:b,2,0.5:");
        // The first beam record ends in False, and that beam loads drawn at half alpha, like the
        // NonSolid beam above.
        PlayerPrefs.SetString("beam1", "1,0,-2,0,0,a,-4,-0.5,False:0,1,1,0.5,1,a,b,True:2,2,3,0,0,b,4,-0.5,True:");
        string shown = Run("click Buttons/LoadButton", "click LoadCanvas/YesButton", "show");
        Assert.Contains("beam 0: material 0 (-4, -0.5)-(0, 0.5) rgba(1, 1, 1, 0.5)", shown);
        Assert.Contains("beam 1: material 1 (0, 0.5)-(2, 0.5)", shown);
        Assert.Contains("beam 2: material 0 (2, 0.5)-(4, -0.5)", shown);

        // A beam record that names a snap missing from the save makes the load report corruption,
        // and the three beams already shown stay.
        PlayerPrefs.SetString("beam1", "0,0,1,1,0,a,missing,True:");
        shown = Run("click Buttons/LoadButton", "click LoadCanvas/YesButton", "show");
        Assert.Contains("\"Saved game corrupted.\"", shown);
        Assert.Equal(3, Count(shown, "beam "));
    }
}
