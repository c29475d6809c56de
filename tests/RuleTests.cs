/*
 * Checks persisted game rules on Constants and the GameController singleton: totals that add and
 * floor at zero, cash shared with score, sound and music switches, and per-mission level
 * unlocking. All tests share PlayerPrefs, so each starts from a wiped store.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
    public RuleTests()
    {
        // xUnit builds a new instance per test, so this wipe runs before each one.
        PlayerPrefs.DeleteAll();
    }

    [Fact]
    public void MissileAndCashTotalsAddAndStopAtZero()
    {
        Assert.Equal(3, Constants.GetTotalMissile());
        // Stored 3 plus -5 would be -2, but it is floored to 0.
        Constants.SetTotalMissile(-5);
        Assert.Equal(0, Constants.GetTotalMissile());
        Constants.SetTotalCash(120);
        Constants.SetTotalCash(30);
        Assert.Equal(150, Constants.GetTotalCash());
        Constants.SetTotalCash(-500);
        Assert.Equal(0, Constants.GetTotalCash());
    }

    [Fact]
    public void ScoreSharesTheCashTotal()
    {
        Constants.SetTotalCash(40);
        Constants.SetTotalScore(10);
        // 40 cash plus 10 score reads back as 50 through either getter.
        Assert.Equal(50, Constants.GetTotalCash());
        Assert.Equal(50, Constants.GetTotalScore());
    }

    [Fact]
    public void SoundAndMusicAreOnUntilSwitchedOff()
    {
        Assert.True(Constants.isSoundOn());
        Assert.True(Constants.isMusicOn());
        Constants.setSound(1);
        Constants.setMusic(1);
        Assert.False(Constants.isSoundOn());
        Assert.False(Constants.isMusicOn());
    }

    [Fact]
    public void ProgressUnlocksOnlyFromTheNewestOpenLevelAndStopsAtTen()
    {
        GameController game = Singleton<GameController>.Instance;
        game.SelectedMission = 2;
        Assert.Equal(1, game.GetUnlockLevels());
        game.SelectedLevel = 1;
        game.SetUnlockLevels();
        Assert.Equal(2, game.GetUnlockLevels());
        // Level 1 is no longer the newest open level, so nothing more unlocks.
        game.SetUnlockLevels();
        Assert.Equal(2, game.GetUnlockLevels());
        // Forcing mission 2's count to 10 shows unlocking from level 10 leaves it at 10.
        PlayerPrefs.SetInt("2_", 10);
        game.SelectedLevel = 10;
        game.SetUnlockLevels();
        Assert.Equal(10, game.GetUnlockLevels());
        game.MissionUnLock();
        Assert.Equal(0, PlayerPrefs.GetInt("Mission_2", 1));
        game.SelectedMission = 1;
        // Mission 1 keeps its own count, unaffected by mission 2.
        Assert.Equal(1, game.GetUnlockLevels());
    }
}
