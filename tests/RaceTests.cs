/*
 * Checks the race scene's standings, lap count, wrong-way warning and finish, then menu effects
 * and the game controller singleton. Lap drives the car round the track by moving it through eight
 * points, one frame each, and the lap tests rely on those points crossing the checkpoints in
 * order. Effects are measured across frames of 0.02 s, so their rates follow from the change per
 * frame.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The race standings board, the effects and the singletons.</summary>
public class RaceTests
{
    // One lap round the four checkpoints, a frame a step.
    static void Lap()
    {
        // The points run round the square from 0 to 100 on x and z, from (20, 0) back to (0, 0),
        // so a lap ends where the car started.
        float[,] ring = { { 20, 0 }, { 100, 0 }, { 100, 20 }, { 100, 100 }, { 80, 100 }, { 0, 100 }, { 0, 80 }, { 0, 0 } };
        for (int i = 0; i < ring.GetLength(0); i++)
            Move("RaceCar", ring[i, 0], 0, ring[i, 1]);
    }

    [Fact]
    public void StandingsRankThePlayerAndCountItsLaps()
    {
        Start("Race");
        Wait(0.02f);
        Assert.Equal("1", Text("PositionLabel"));
        Assert.Equal("0/3", Text("LapsLabel"));
        Move("RaceCar", -20, 0, 0);
        Wait(0.02f);
        // Moved behind the start to x = -20, the player drops to third.
        Assert.Equal("3", Text("PositionLabel"));
        Move("RaceCar", 0, 0, 0);
        Lap();
        Wait(0.02f);
        Assert.Equal("1/3", Text("LapsLabel"));
        Assert.Equal("1", Text("PositionLabel"));
        Assert.False(Shown("GameFinishPanel(Clone)"));
    }

    [Fact]
    public void DrivingBackwardsShowsWrongWayOnlyAfterTenSeconds()
    {
        Start("Race");
        Move("RaceCar", 0, 0, -10);
        Wait(5f);
        Assert.Equal("", Text("WrongWayLabel"));
        Assert.False(Shown("WrongWayImage"));
        // The warning appears between 10 s and 10.5 s of driving the wrong way.
        Wait(5.5f);
        Assert.Equal("WrongWay", Text("WrongWayLabel"));
        Assert.True(Shown("WrongWayImage"));
    }

    [Fact]
    public void TheRaceEndsAfterTheSetLapsWithTheRaceOverPanel()
    {
        Start("Race");
        Lap();
        Lap();
        Wait(1f);
        Assert.Equal(1f, Time.timeScale);
        Lap();
        Wait(1f);
        // After the third lap, time slows down before it stops: one second later it is between
        // 0.25 and 0.99, and it reaches 0 by four seconds.
        Assert.InRange(Time.timeScale, 0.25f, 0.99f);
        Wait(3f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Same(Find("MenuUI").transform, Find("GameFinishPanel(Clone)").transform.parent);
        Assert.Equal(100, PlayerPrefs.GetInt("PlayerHealth"));
    }

    [Fact]
    public void EffectsFadeFaceSpinResetAndScroll()
    {
        Start("MainMenu");
        Material backdrop = Find("Backdrop").GetComponent<Renderer>().material;
        // The backdrop scrolls 0.012 per frame, so one frame after load gives -0.012 and two
        // frames give -0.024.
        Assert.Equal(-0.012f, backdrop.GetTextureOffset("_MainTex").x, 3);
        Wait(0.02f);
        Assert.Equal(-0.024f, backdrop.GetTextureOffset("_MainTex").x, 3);
        float turned = Find("Turntable").transform.eulerAngles.y;
        Wait(1f);
        // The turntable turns 250 degrees a second.
        Assert.Equal(turned + 250f, Find("Turntable").transform.eulerAngles.y, 1);
        Assert.Equal(90f, Find("Slider").transform.eulerAngles.y, 3);
        Find("Heli").transform.localEulerAngles = new Vector3(10, 20, 30);
        Find("Heli").GetComponent<Heli>().SetRotaion();
        Assert.Equal(Vector3.zero, Find("Heli").transform.localEulerAngles);
        Fading fading = Find("Sound").GetComponent<Fading>();
        Assert.Equal(0.8f, fading.BeginFade(1));
        Wait(1.3f);
        Assert.Equal(1f, fading.alpha);
        // The same Fading component keeps changing after Engine.Load, reading about 0.6 half a
        // second later. The shield pickup in the new scene spins 30 degrees a second.
        Engine.Load("PlayScene");
        float spun = Find("SheildPickup").transform.eulerAngles.y;
        Wait(0.5f);
        Assert.InRange(fading.alpha, 0.55f, 0.65f);
        Assert.Equal(spun + 15f, Find("SheildPickup").transform.eulerAngles.y, 1);
    }

    [Fact]
    public void SingletonsLiveOnTheKeptManagerAndRunActionsAfterCoroutines()
    {
        Start("MainMenu");
        GameController game = Singleton<GameController>.Instance;
        Assert.Same(Find("-SingletonManager"), game.gameObject);
        Engine.Load("MissionSelection");
        Assert.Same(game, Singleton<GameController>.Instance);
        // Unity's bool conversion is false for a destroyed object, so this checks that the
        // controller survived the scene load.
        Assert.True(game);
        bool done = false;
        game.ExecuteAfterCoroutine(Delay(), () => done = true);
        // The action runs only after Delay finishes at 0.5 s: not at 0.4 s, but by 0.6 s.
        Wait(0.4f);
        Assert.False(done);
        Wait(0.2f);
        Assert.True(done);
    }

    static System.Collections.IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.5f);
    }
}
