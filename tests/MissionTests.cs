/*
 * Plays the stage list and the mission scene from loading to the failure and completion panels. It
 * covers steering choices and button layouts, guns and missiles, health, the shield and pickups,
 * enemy waves with cash drops, pausing, car resets and quitting. The positions passed to Move are
 * where this scene's pickups, enemies and reset point sit, so the tests depend on that layout. The
 * waits of 10.1 s before damage let the opening shield lapse.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The stage list and a mission from start to its end panels.</summary>
public class MissionTests
{
    static void Hit(int damage)
    {
        // Sends damage straight to the car object by message, with no collision. With Unity's
        // default options a missing receiver is reported as an error.
        Car.SendMessage("TakeDamage", damage);
    }

    [Fact]
    public void StageListOpensStageOneWhichLoadsTheMission()
    {
        Start("MissionSelection");
        Assert.True(Interactable("Stage1"));
        Assert.False(Shown("Stage1Lock"));
        Assert.False(Interactable("Stage2"));
        Assert.True(Shown("Stage2Lock"));
        string log = Output(() => Click("Stage1"));
        // Opening a stage hides the ad banner before the loading screen shows, and after 0.1 s the
        // mission is scene index 2.
        Assert.Contains("Ads: banner hidden", log);
        Assert.True(Shown("Loading"));
        Wait(0.1f);
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(Shown("GameScene"));
    }

    [Fact]
    public void BackAndEscapeReloadMissionSelection()
    {
        Start("MissionSelection");
        GameObject levels = Find("Levels");
        Click("BackButton");
        Wait(0.1f);
        // A destroyed object compares equal to null in Unity. The old reference being null while a
        // new Levels is found shows the scene was reloaded.
        Assert.True(levels == null && Shown("Levels"));
        levels = Find("Levels");
        Engine.Hold(KeyCode.Escape);
        Wait(0.02f);
        Assert.True(levels == null && Shown("Levels"));
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void AMissionStartsWithItsLevelTheCarOnTheStartPointAndMusicFiveSecondsLater()
    {
        Start("PlayScene");
        Assert.True(Shown("Enemy1") && Shown("SheildPickup") && Shown("ControlPanel"));
        Assert.False(Shown("Enemy2"));
        // The car is spawned at the start point, handed to the camera and left drivable, with no
        // control chosen in this scene.
        Assert.Equal(Find("StartPoint").transform.position, Car.transform.position);
        Assert.Same(Car.transform, Find("CarCamera").GetComponent<RCC_Camera>().playerCar);
        Assert.True(Car.GetComponent<RCC_CarControllerV3>().enabled);
        Assert.Equal("0/2", Text("TargetLabel"));
        Assert.Equal("3", Text("MissileLabel"));
        // The music starts between 4.9 s and 5.1 s after the mission begins.
        Assert.DoesNotContain("GameMusic", Output(() => Wait(4.9f)));
        Assert.Contains("GameAudio plays GameMusic", Output(() => Wait(0.2f)));
    }

    [Fact]
    public void ControlButtonsSetTheSteeringSaveItAndHideTheChooser()
    {
        Start("PlayScene");
        Click("TiltControl");
        // Tilt saves control choice 1 and hides the chooser. ControlSwitch flips the choice back
        // to 0 and turns tilt off.
        Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.Equal(1, PlayerPrefs.GetInt("WhichCarControlSelect"));
        Assert.False(Shown("ControlPanel"));
        Click("ControlSwitch");
        Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.Equal(0, PlayerPrefs.GetInt("WhichCarControlSelect"));

        // In the race scene the car stays disabled until a control is chosen, and choosing one
        // enables it.
        Start("Race");
        RCC_CarControllerV3 car = Find("RaceCar").GetComponent<RCC_CarControllerV3>();
        Assert.False(car.enabled);
        Click("TiltControl");
        Assert.True(car.enabled && RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.Equal(1, PlayerPrefs.GetInt("WhichCarControlSelect"));
        Assert.False(Shown("ControlChooser"));

        Start("Race");
        Click("SteeringControl");
        Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
        Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
    }

    [Theory]
    [InlineData("AutoRight", 1, "0 3 4 5 0 1", true, true)]
    [InlineData("AutoRight", 0, "0 1 4 5 2 3", true, true)]
    [InlineData("AutoLeft", 1, "3 0 6 7 2 3", true, false)]
    [InlineData("AutoLeft", 0, "- 3 6 7 0 1", true, false)]
    [InlineData("ManualRight", 1, "0 3 4 5 2 3", false, true)]
    [InlineData("ManualRight", 0, "0 1 4 5 2 3", false, true)]
    [InlineData("ManualLeft", 1, "0 3 6 7 2 3", false, false)]
    [InlineData("ManualLeft", 0, "2 3 6 7 0 1", false, false)]
    public void LayoutsMoveTheButtonsOntoTheirSlots(string layout, int mode, string slots, bool auto, bool right)
    {
        // The mode is written before load so the layout sees it. For Gas, Brake, Fire, Missile,
        // Right and Left in turn, slots gives an index into slotNames, or - for the origin. Traced
        // for AutoRight with mode 1: Gas goes on GasSlot, Brake on LeftSlot, Fire and Missile on
        // the right fire slots, Right on GasSlot and Left on BrakeSlot.
        Start("PlayScene", () => PlayerPrefs.SetInt("WhichCarControlSelect", mode));
        string[] slotNames = { "GasSlot", "BrakeSlot", "RightSlot", "LeftSlot", "RFireSlot", "RMissileSlot", "LFireSlot", "LMissileSlot" };
        string[] buttons = { "Gas", "Brake", "Fire", "Missile", "Right", "Left" };
        Click(layout);
        string[] expected = slots.Split(' ');
        for (int i = 0; i < buttons.Length; i++)
            Assert.Equal(expected[i] == "-" ? Vector3.zero : Find(slotNames[int.Parse(expected[i])]).transform.position, Find(buttons[i]).transform.position);
        Control_Script control = Find("Layouts").GetComponent<Control_Script>();
        // Auto layouts hold Gas pressed and disable its button, while manual layouts leave it
        // clickable.
        Assert.Equal((auto, right), (control.autospeed, control.right));
        Assert.Equal(auto, Find("Gas").GetComponent<RCC_UIController>().pressing);
        Assert.Equal(!auto, Find("Gas").GetComponent<UnityEngine.UI.Button>().enabled);
        Click("CloseLayouts");
        Assert.False(Shown("Layouts"));
    }

    [Fact]
    public void HoldingFireShootsTheGunEveryPointTwoTwoSeconds()
    {
        Start("PlayScene");
        Engine.Hold(KeyCode.F);
        // Holding F for one second fires four bullets, and the short wait after release shows no
        // more are fired. One click of Fire then adds exactly one bullet and no missile.
        Wait(1f);
        Engine.Release(KeyCode.F);
        Wait(0.1f);
        Assert.Equal(4, Count("Bullet"));
        Click("Fire");
        Assert.Equal(5, Count("Bullet"));
        Assert.Equal(0, Count("MissileShot"));
    }

    [Fact]
    public void MissilesAreShotWhileAnyAreLeftAndTheLabelFollows()
    {
        Start("PlayScene");
        // One click spends one of the three starting missiles. Holding G then fires the other two,
        // three shots in all, and the saved total falls to 0.
        Click("Missile");
        Assert.Equal("2", Text("MissileLabel"));
        Engine.Hold(KeyCode.G);
        Wait(0.1f);
        Assert.Equal(3, Count("MissileShot"));
        Assert.Equal("0", Text("MissileLabel"));
        Assert.Equal(0, Constants.GetTotalMissile());
    }

    [Fact]
    public void WithNoMissilesLeftNoneIsShotAndTheCountStaysAtZero()
    {
        // With 0 saved missiles, neither the button nor the key shoots, and the count stays at 0.
        Start("PlayScene", () => PlayerPrefs.SetInt("TotalMissile", 0));
        Click("Missile");
        Engine.Hold(KeyCode.G);
        Wait(0.1f);
        Assert.Equal(0, Count("MissileShot"));
        Assert.Equal(0, Constants.GetTotalMissile());
        Assert.Equal("0", Text("MissileLabel"));
    }

    [Fact]
    public void HealthFallsAfterTheShieldAndPickupsRestoreIt()
    {
        Start("PlayScene");
        Assert.Equal("100 %", Text("HealthLabel"));
        Assert.True(Shown("Shield"));
        Wait(10.1f);
        Assert.False(Shown("Shield"));
        // With the shield gone, 30 damage leaves 70: the label reads 70 % and the bar size is 0.7.
        Hit(30);
        Assert.Equal("70 %", Text("HealthLabel"));
        Assert.Equal(0.7f, Find("HealthBar").GetComponent<UnityEngine.UI.Scrollbar>().size, 3);
        // Traced through the pickups on the x axis: x = 30 heals 20 to 90 %, x = 20 adds a missile
        // (3 to 4), and x = 10 brings the shield back and removes its pickup.
        Move("PlayerCar0(Clone)", 30, 0, 0);
        Assert.Equal("90 %", Text("HealthLabel"));
        Move("PlayerCar0(Clone)", 20, 0, 0);
        Assert.Equal("4", Text("MissileLabel"));
        Move("PlayerCar0(Clone)", 10, 0, 0);
        Assert.True(Shown("Shield"));
        Assert.False(Shown("SheildPickup"));
        Wait(10.1f);
        // Once that shield lapses, 90 damage takes health from 90 to 0, and the game-over panel
        // follows within 0.1 s with time frozen.
        Hit(90);
        Wait(0.1f);
        Assert.True(Shown("GameOver(Clone)"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void DamageUnderTheShieldIsIgnored()
    {
        Start("PlayScene");
        Hit(50);
        Assert.Equal("100 %", Text("HealthLabel"));
        Assert.Equal(100, Car.GetComponent<PlayerController>().currentHealth);
    }

    [Fact]
    public void DeathRunsGameOverOnce()
    {
        Start("PlayScene");
        Wait(10.1f);
        string log = Output(() =>
        {
            // Two lethal hits in a row still give a single game-over panel and a single failure
            // ad, and the car is destroyed.
            Hit(100);
            Hit(100);
            Wait(0.1f);
        });
        Assert.Equal(1, Count("GameOver(Clone)"));
        Assert.Equal(1, log.Split("Ads: game failed").Length - 1);
        Assert.Null(Car);
    }

    [Fact]
    public void TheHealthPickupStopsAtOneHundred()
    {
        Start("PlayScene");
        Wait(10.1f);
        Hit(10);
        // The 90 left after the hit plus the pickup's 20 would be 110, but health stops at 100.
        Move("PlayerCar0(Clone)", 30, 0, 0);
        Assert.Equal(100, Car.GetComponent<PlayerController>().currentHealth);
        Assert.Equal("100 %", Text("HealthLabel"));
    }

    [Fact]
    public void DestroyingEveryEnemyDropsCashShowsTheNextAndCompletesTheLevel()
    {
        Start("PlayScene");
        Vector3 at = Find("Enemy1").transform.position;
        string log = Output(() =>
        {
            // Enabling Destroyer destroys the enemy within two frames.
            Find("Enemy1").GetComponent<Destroyer>().enabled = true;
            Wait(0.04f);
        });
        Assert.Contains("Explosion: Enemy1Explosion", log);
        Assert.False(Shown("Enemy1"));
        // The next enemy appears and its door is left with no parent. A cash pack drops exactly
        // where Enemy1 stood, and the door is gone five seconds later.
        Assert.True(Shown("Enemy2") && Shown("Enemy1Door"));
        Assert.Null(Find("Enemy1Door").transform.parent);
        Assert.Equal("1/2", Text("TargetLabel"));
        Assert.Equal(at, Find("CashPack(Clone)").transform.position);
        Assert.Equal(500, Find("MoneyStack").GetComponent<MoneyPack>().SpecificCarCash);
        Wait(5f);
        Assert.False(Shown("Enemy1Door"));
        Find("Enemy2").GetComponent<Destroyer>().enabled = true;
        Wait(0.04f);
        Assert.Equal("2/2", Text("TargetLabel"));
        Assert.True(Shown("Finish"));
        // The completion panel appears between 4.9 s and 5.1 s after Finish shows, and time is
        // then frozen.
        Wait(4.9f);
        Assert.False(Shown("LevelComplete(Clone)"));
        Wait(0.2f);
        Assert.True(Shown("LevelComplete(Clone)"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void OnlyAWaveCountOfExactlyZeroCompletesAndTheLastEnemyShowsNothingAfter()
    {
        Start("PlayScene");
        // With the wave count raised to 3, destroying both enemies does not complete the level.
        // The last enemy must then log no error.
        Find("GameScene").GetComponent<GameSceneController>().enemyWaveCount = 3;
        Find("Enemy1").GetComponent<Destroyer>().enabled = true;
        Wait(0.04f);
        string log = Output(() =>
        {
            Find("Enemy2").GetComponent<Destroyer>().enabled = true;
            Wait(0.04f);
        });
        Assert.False(Shown("Finish"));
        Assert.DoesNotContain("Error", log);
        Assert.Equal(2, Singleton<GameController>.Instance.level.GetComponent<level_Script>().Enemy_no);
    }

    [Fact]
    public void TheCarCollectsTheCashPack()
    {
        Start("PlayScene", () => PlayerPrefs.SetInt("TotalCash", 100));
        Find("Enemy1").GetComponent<Destroyer>().enabled = true;
        Wait(0.04f);
        // The pack dropped at Enemy1's place is reached at z = 40. The label then reads 500 while
        // the saved total is 600, and each is asserted separately.
        string log = Output(() => Move("PlayerCar0(Clone)", 0, 0, 40));
        Assert.Equal("500", Text("CashLabel"));
        Assert.Equal(600, Constants.GetTotalCash());
        Assert.Contains("GameAudio plays CashCollect", log);
        Assert.True(Shown("CoinParticle(Clone)"));
        Wait(0.02f);
        // The pack itself is removed one frame after it is collected.
        Assert.False(Shown("CashPack(Clone)"));
    }

    [Fact]
    public void PauseFreezesTimeAndThePanelsResumeReplayAndGoHome()
    {
        Start("PlayScene");
        Click("PauseButton");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("PausePanel"));
        Click("ResumeButton");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("PausePanel"));
        Click("PauseButton");
        Assert.True(Shown("PausePanel"));
        GameObject scene = Find("GameScene");
        Click("ReplayButton");
        // Replay reloads the scene and puts time back to 1.
        Assert.True(scene == null && Shown("GameScene"));
        Assert.Equal(1f, Time.timeScale);
        Click("PauseButton");
        Assert.True(Shown("PausePanel"));
        Click("ResumeButton");
        Wait(10.1f);
        Hit(100);
        Wait(0.1f);
        Assert.Equal(0f, Time.timeScale);
        // After death, Resume is clicked with time at 0: the game-over panel goes away and time
        // runs again.
        Click("ResumeButton");
        Assert.Null(Find("GameOver(Clone)"));
        Assert.Equal(1f, Time.timeScale);
        Click("PauseButton");
        Assert.True(Shown("PausePanel"));
        string log = Output(() => Click("HomeButton"));
        Assert.Equal(0, Application.loadedLevel);
        // Going home from the pause panel loads scene 0 and shows the banner again.
        Assert.Contains("Ads: banner shown", log);
    }

    [Fact]
    public void RefreshPutsTheCarOnTheStartOrOnTheLastResetPoint()
    {
        Start("PlayScene");
        // Flipped onto its roof and moved off, the car goes back to the start point at the origin
        // with zero rotation on Refresh.
        Car.transform.eulerAngles = new Vector3(0, 0, 180);
        Move("PlayerCar0(Clone)", 5, 0, 5);
        Click("RefreshButton");
        Assert.Equal(Vector3.zero, Car.transform.position);
        Assert.Equal(Vector3.zero, Car.transform.eulerAngles);
        // Passing through (0, 0, 100) records that point, so Reset returns the car there facing 90
        // degrees.
        Move("PlayerCar0(Clone)", 0, 0, 100);
        Move("PlayerCar0(Clone)", 3, 0, 3);
        Click("ResetButton");
        Assert.Equal(new Vector3(0, 0, 100), Car.transform.position);
        Assert.Equal(new Vector3(0, 90, 0), Car.transform.eulerAngles);
    }

    [Fact]
    public void EscapeClearsTheOpeningStatusAndQuits()
    {
        Start("PlayScene", () => PlayerPrefs.SetInt("AppOnceOpeningStatus", 1));
        Engine.Hold(KeyCode.Escape);
        Wait(0.02f);
        Assert.True(Engine.Quitted);
        // The default of 1 makes this check that the value was written as 0 rather than deleted.
        Assert.Equal(0, PlayerPrefs.GetInt("AppOnceOpeningStatus", 1));
    }
}
