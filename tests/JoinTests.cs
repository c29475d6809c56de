/*
 * Plays scenes end to end through the Play helpers and checks what several game scripts do
 * together: the mission hiding the ad banner, mines and grenades damaging the car, the mission
 * timer failing the mission, and store buttons calling billing. Each test begins with Start, which
 * clears saved values and the game's static state. Results are read only from the captured log,
 * labels, shown objects and saved values.
 */
using Xunit;
using static Play;

/// <summary>The places where the scripts did not meet: banner, hazard damage, mission timer, purchases.</summary>
public class JoinTests
{
    [Fact]
    public void TheMissionHidesTheBannerEveryFiveSeconds()
    {
        string log = Output(() => { Start("PlayScene"); Wait(10.1f); });
        // Splitting on the phrase gives one more piece than it has occurrences, so 2 means the
        // banner was hidden exactly twice in about ten seconds.
        Assert.Equal(2, log.Split("Ads: banner hidden").Length - 1);
        Assert.DoesNotContain("Error", log);
    }

    [Fact]
    public void AMineTheCarTouchesDamagesItStopsItAndExplodes()
    {
        Start("PlayScene");
        // Waiting past ten seconds lets the opening shield lapse, since MissionTests shows that
        // damage taken under it is ignored.
        Wait(10.1f);
        string log = Output(() => Move("PlayerCar0(Clone)", -10, 0, 0));
        Assert.Equal("90 %", Text("HealthLabel"));
        Assert.Contains("Explosion: MineExplosion", log);
        Assert.False(Car.GetComponent<PlayerController>().enabled);
        Assert.False(Car.GetComponent<RCC_CarControllerV3>().enabled);
        // A positive upward velocity shows that the blast threw the car.
        Assert.True(Car.GetComponent<UnityEngine.Rigidbody>().velocity.y > 0);
        Assert.False(Shown("Mine"));
    }

    [Fact]
    public void AnUntouchedMineGoesAfterThirtySeconds()
    {
        Start("PlayScene");
        Wait(29.9f);
        Assert.True(Shown("Mine"));
        Wait(0.2f);
        Assert.False(Shown("Mine"));
    }

    [Fact]
    public void AGrenadeThatLandsBlastsTheCar()
    {
        Start("PlayScene");
        Wait(10.1f);
        // A car built of two colliders takes the blast once.
        var bumper = new UnityEngine.GameObject("Bumper");
        bumper.tag = "Player";
        bumper.transform.SetParent(Car.transform);
        bumper.transform.localPosition = new UnityEngine.Vector3(2, 0, 0);
        bumper.AddComponent<UnityEngine.BoxCollider>();
        // At x = -19.5 both the car and the bumper two units to its side lie in the grenade's
        // reach. Health falling only to 90 % shows the blast was counted once.
        Move("PlayerCar0(Clone)", -19.5f, 0, 0);
        Assert.Equal("90 %", Text("HealthLabel"));
        Assert.False(Shown("Grenade"));
    }

    [Fact]
    public void AGrenadeWithAnEnemyInsideItsBlastHurtsNobody()
    {
        Start("PlayScene");
        Wait(10.1f);
        // With an enemy moved inside the blast first, the car takes no damage and health stays at
        // 100 %.
        Move("Enemy1", -24, 0, 0);
        Move("PlayerCar0(Clone)", -19.5f, 0, 0);
        Assert.Equal("100 %", Text("HealthLabel"));
    }

    [Fact]
    public void TheMissionTimerCountsDownThenFailsTheMission()
    {
        Start("PlayScene");
        Wait(1f);
        Assert.Equal("118", Text("TimerLabel"));
        Wait(119.1f);
        Assert.Equal("0", Text("TimerLabel"));
        // The message is compared as exact text, so any edit to the game's message string breaks
        // this assertion.
        Assert.Equal("You Are failed to complete this misison", Text("EndingMessage"));
        Assert.False(Shown("GameOver(Clone)"));
        // The game-over panel is absent when the timer reaches zero and appears about two seconds
        // later, with time frozen.
        Wait(2.1f);
        Assert.True(Shown("GameOver(Clone)"));
        Assert.Equal(0f, UnityEngine.Time.timeScale);
    }

    [Fact]
    public void PurchaseButtonsAskBillingWhichAnswersUnpaid()
    {
        Start("MainMenu");
        string log = Output(() =>
        {
            Click("StoreButton");
            Click("BuyCoinsButton");
            Click("NoAdsButton");
            Click("DailyPackButton");
            Click("BuyPackButton");
        });
        Assert.Contains("Billing: coins_pack not paid", log);
        Assert.Contains("Billing: remove_ads not paid", log);
        Assert.Contains("Billing: daily_pack not paid", log);
        // With billing unpaid, the daily pack flag stays 0 and the purchase page stays open.
        Assert.Equal(0, UnityEngine.PlayerPrefs.GetInt("dailyInApp"));
        Assert.True(Shown("PurchasePage"));
    }
}
