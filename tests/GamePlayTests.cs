/*
 * Plays levels, free mode and the garage through the host's clicks, trigger entries, drives and
 * waits, and checks what the game shows, stores and prints. The checks cover checkpoint pay and
 * unlocks, the countdown with pause, restart and fail, water effects, the camera arrow, pedestrian
 * and fish triggers, and the chosen car. Each test inherits Play, whose constructor clears
 * PlayerPrefs and the game's static flags, captures the console and starts the game afresh.
 * ToLevel clicks through to a level's objective dialog, and most tests click OK there before the
 * countdown matters.
 */
using UnityEngine;
using Xunit;

public class GamePlayTests : Play
{
    [Fact]
    public void CheckpointsInOrderPayAndTheLastCompletesTheLevelAndStopsTheCountdown()
    {
        // ToLevel waits 0.1 s after Select so the level scene can load; the countdown is expected
        // to read 01:00 once OK closes the objective dialog.
        ToLevel(1);
        Assert.True(Shown("ObjectiveDialogue"));
        Host.Click("OK");
        Assert.Equal("01:00", TextOf("TimeText"));
        // Precision 0 rounds both values to whole degrees before comparing; after L1CP1 the arrow
        // is expected to turn to yaw 0 for L1CP2.
        Assert.Equal(31, Find("Arrow").transform.eulerAngles.y, 0);
        Host.Enter("L1CP1");
        // Each level checkpoint pays 50, and CheckPoints counts those left: three minus one gives
        // 2.
        Assert.Equal("50", TextOf("Cash"));
        Assert.Equal("2", TextOf("CheckPoints"));
        Assert.True(Shown("L1CP2"));
        Assert.Equal(0, Find("Arrow").transform.eulerAngles.y, 2);
        Host.Enter("L1CP2");
        Host.Enter("L1CP3");
        Assert.True(Shown("LevelComplete"));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
        // Three checkpoints at 50 each give 150 XP, and completing level 1 unlocks level 2.
        Assert.Equal(150, PlayerPrefs.GetInt("XP"));
        // Sixty seconds outlasts the whole countdown, so a countdown still running after
        // completion would show LevelFail or change XP.
        Host.Wait(60);
        Assert.False(Shown("LevelFail"));
        Assert.Equal(150, PlayerPrefs.GetInt("XP"));
    }

    [Fact]
    public void CompletingAnEarlierLevelOrAVideoLevelUnlocksNothing()
    {
        PlayerPrefs.SetInt("UnlockedLevel", 3);
        // The constructor already started the game; starting again after SetInt lets the game
        // start with UnlockedLevel 3.
        Host.Start();
        ToLevel(1);
        CompleteLevel(1);
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
        PlayerPrefs.SetInt("UnlockedLevel", 1);
        Host.Start();
        // Level2Video plays level 2 with only level 1 unlocked; completing it must leave
        // UnlockedLevel at 1, and Next goes back to the menu.
        Clicks("Play", "LevelMode", "Level2Video");
        Host.Wait(0.1f);
        CompleteLevel(2);
        Assert.True(Shown("LevelComplete"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
        Host.Click("Next");
        Assert.NotNull(Find("MenuManager"));
    }

    [Fact]
    public void AtZeroTheLevelFailsAndKeepsTheCash()
    {
        ToLevel(1);
        Host.Click("OK");
        Host.Enter("L1CP1");
        // The countdown starts at OK. After 58.5 of its 60 seconds the text reads 00:02 with no
        // fail, and one more second reaches 00:00 and fails.
        Host.Wait(58.5f);
        Assert.Equal("00:02", TextOf("TimeText"));
        Assert.False(Shown("LevelFail"));
        Host.Wait(1);
        Assert.True(Shown("LevelFail"));
        Assert.Equal("00:00", TextOf("TimeText"));
        // The 50 from L1CP1 stays in XP after the fail.
        Assert.Equal(50, PlayerPrefs.GetInt("XP"));
        Assert.Contains("sound: levelFailSound", Printed);
    }

    [Fact]
    public void AFailRaisedElsewhereStopsTheCountdown()
    {
        ToLevel(1);
        Host.Click("OK");
        Host.Enter("L1CP1");
        // Raises the fail directly rather than through the timer; the 60 s wait then checks that
        // the countdown stopped and XP is still 50.
        GamePlayManagerScript.GameFail();
        Assert.True(Shown("LevelFail"));
        Host.Wait(60);
        Assert.Equal(50, PlayerPrefs.GetInt("XP"));
    }

    [Fact]
    public void PauseStopsTheCountdownAndRestartRunsAtFullSpeed()
    {
        ToLevel(1);
        Host.Click("OK");
        // Two seconds run before the pause, so 00:58 after five paused seconds shows none of them
        // counted; one second after Resume gives 00:57.
        Host.Wait(2);
        Host.Click("Pause");
        Assert.True(Shown("PauseDialogue"));
        Host.Wait(5);
        Assert.Equal("00:58", TextOf("TimeText"));
        Host.Click("Resume");
        Host.Wait(1);
        Assert.Equal("00:57", TextOf("TimeText"));
        Clicks("Pause", "PauseRestart");
        // The stub scales every frame's deltaTime by timeScale, so a value left below 1 after
        // restart would slow the new level.
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("ObjectiveDialogue"));
    }

    [Fact]
    public void NextAfterTheLastLevelWrapsAndHomeAndEscapeLoadTheMenu()
    {
        PlayerPrefs.SetInt("UnlockedLevel", 3);
        Host.Start();
        ToLevel(3);
        CompleteLevel(3);
        Host.Click("Next");
        // Next after the last level is expected to load Level1; the 0.1 s wait lets the scene
        // swap.
        Host.Wait(0.1f);
        Assert.True(Shown("Level1"));
        Clicks("OK", "Pause", "PauseHome");
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(Find("MenuManager"));
        ToLevel(1);
        // Escape inside a level is expected to load the menu scene, as PauseHome did above.
        Host.Key("Escape");
        Assert.NotNull(Find("MenuManager"));
    }

    [Fact]
    public void FreeModeCheckpointsPayTenRestartTheLimitAndComeBack()
    {
        Clicks("Play", "ChallengeMode", "Select");
        Host.Wait(0.1f);
        // In free mode the car starts at x = -100, and neither the time bar nor the arrow shows.
        Assert.Equal(-100, Find("Car").transform.position.x);
        Assert.False(Shown("TimeBar"));
        Assert.False(Shown("Arrow"));
        Host.Click("OK");
        Host.Wait(10);
        // Entered ten seconds after OK, the checkpoint pays 10 and resets the time to 00:20.
        Host.Enter("FreeCP1");
        Assert.Equal("10", TextOf("Cash"));
        Assert.Equal("00:20", TextOf("TimeText"));
        Host.Wait(0.5f);
        Assert.False(Find("FreeCP1").GetComponent<MeshRenderer>().enabled);
        // The checkpoint hides within 0.5 s and is back 15 s later; 15.5 of the 20 seconds leave
        // 4.5, so no fail is expected yet.
        Host.Wait(15);
        Assert.True(Find("FreeCP1").GetComponent<MeshRenderer>().enabled);
        Assert.False(Shown("LevelFail"));
    }

    [Fact]
    public void WaterSwapsTyresAndSplashesAndTheWiperWipes()
    {
        ToLevel(1);
        Host.Enter("Water");
        Assert.True(Shown("Splash") && Shown("WaterSplashUI"));
        Assert.True(Find("WaterTyreMesh1").GetComponent<MeshRenderer>().enabled);
        Assert.False(Find("Wheel1").GetComponent<MeshRenderer>().enabled);
        Assert.False(Shown("Exhaust") || Shown("SandDust1"));
        // Driving at 20, the splash is gone 1.5 s later while the tyre water particles emit.
        Host.Drive(20);
        Host.Wait(1.5f);
        Assert.False(Shown("Splash"));
        Assert.True(Find("WaterParticle1").GetComponent<ParticleSystem>().enableEmission);
        Host.Drive(10);
        // The wiper button hides itself and starts the splash screen's Animator. Leaving the water
        // restores wheels, exhaust and dust, and WaterSplashUI is gone 3.5 s after that.
        Host.Click("Wiper");
        Assert.False(Shown("Wiper"));
        Assert.True(Find("WaterSplashUI").GetComponent<Animator>().enabled);
        Host.Exit("Water");
        Assert.False(Find("WaterParticle1").GetComponent<ParticleSystem>().enableEmission);
        Assert.False(Find("WaterTyreMesh1").GetComponent<MeshRenderer>().enabled);
        Assert.True(Find("Wheel1").GetComponent<MeshRenderer>().enabled);
        Assert.True(Shown("Exhaust") && Shown("SandDust1"));
        Host.Wait(3.5f);
        Assert.False(Shown("WaterSplashUI"));
    }

    [Fact]
    public void CameraSwitchMovesTheArrow()
    {
        ToLevel(1);
        Host.Click("OK");
        Host.Click("CameraButton");
        Assert.Equal(Find("ArrowInCarPosition").transform.position, Find("Arrow").transform.position);
        Host.Click("CameraButton");
        Assert.Equal(Find("ArrowSimplePosition").transform.position, Find("Arrow").transform.position);
    }

    [Fact]
    public void PedestrianStrikeAndFishArea()
    {
        ToLevel(1);
        Host.Enter("Pedestrian");
        Assert.Contains("Pedestrian plays Strike", Printed);
        Assert.Contains("sound: humenHitSound", Printed);
        // The struck pedestrian still shows at 1.9 s and is gone by 2.1 s.
        Host.Wait(1.9f);
        Assert.True(Shown("Pedestrian"));
        Host.Wait(0.2f);
        Assert.False(Shown("Pedestrian"));
        Host.Wait(3);
        Assert.False(Shown("Fish1"));
        // Fish stay hidden until the player enters FishArea; only Fish2 is expected to log the
        // start of its path, and leaving hides them again.
        Host.Enter("FishArea");
        Assert.True(Shown("Fish1") && Shown("Fish3"));
        Assert.Contains("Fish2 starts its path", Printed);
        Assert.DoesNotContain("Fish3 starts", Printed);
        Host.Exit("FishArea");
        Assert.False(Shown("Fish1"));
    }

    [Fact]
    public void ChosenCarGivesItsColourModelAndColliders()
    {
        // Marks Bus2 as owned, so after one Right and the one-second slide, Select picks it.
        PlayerPrefs.SetInt("Bus2", 1);
        Clicks("Garage", "Right");
        Host.Wait(1);
        Host.Click("Select");
        Host.Wait(0.1f);
        Assert.Equal(0.94509804f, Find("Car").GetComponent<SelectedCar>().carMat.color.r);
        Assert.True(Shown("Bus2") && Shown("ColliderSet2"));
        Assert.False(Shown("Bus1") || Shown("ColliderSet1"));
        Assert.False(Find("ExtraWheel1").GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void WheelsShowroomAndSpinnerTurnAndTheCarLevelsItsRoll()
    {
        Host.Click("Garage");
        Host.Wait(1);
        // One second in the garage turns the showroom car to a yaw of about 5 degrees, compared
        // after rounding to whole degrees.
        Assert.Equal(5, Find("Car1").transform.eulerAngles.y, 0);
        var spinner = Find("Spinner").transform;
        Host.Click("Select");
        // The expected 360 - 150/64 ≈ 357.66 is one 1/64 s frame of turning at 150 degrees per
        // second in the negative direction, compared to two decimals.
        Assert.Equal(360 - 150f / 64, spinner.eulerAngles.z, 2);
        Host.Wait(0.1f);
        // A 30 degree roll is set by hand; after a second of driving at 36 it must be levelled
        // back to exactly 0.
        Find("Car").transform.eulerAngles = new Vector3(0, 0, 30);
        Host.Drive(36);
        Host.Wait(1);
        Assert.Equal(0, Find("Car").transform.eulerAngles.z);
        float turned = Find("Wheel1").transform.eulerAngles.x;
        Assert.NotEqual(0, turned);
        Host.Drive(0);
        Host.Wait(0.1f);
        // Once the car stops, the water tyre's y angle must equal the wheel's x turn, so the
        // swapped-in tyres keep in step.
        Assert.Equal(turned, Find("WaterTyre1").transform.eulerAngles.y);
    }
}
