/*
 * Drives the main menu and mission scenes as a player would. It checks sound settings, the top
 * bar, the screen flow and camera tween, the vehicle showroom with its ownership values, the daily
 * reward pack and the ads set-up. Saved values that must exist before a scene loads are written in
 * the action passed to Start, which runs after the saved values are cleared and before the scene
 * opens. Bought builds the saved state of a purchased daily pack, which the daily pack tests
 * share.
 */
using System;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The menus: sound settings, top bar, menu screens, showroom, daily pack, ads set-up.</summary>
public class MenuTests
{
    [Fact]
    public void WithSoundAndMusicOffNoEffectClickOrMusicPlays()
    {
        // Here a sound or music value of 1 turns that output off. The first block logs no sound
        // line, and after both are set back to 0 the same steps play the click, music and cash
        // sounds.
        Start("PlayScene", () => { Constants.setSound(1); Constants.setMusic(1); });
        string log = Output(() =>
        {
            Wait(5.1f);
            Move("PlayerCar0(Clone)", 20, 0, 0);
            Click("PauseButton");
            Click("ReplayButton");
            Wait(5.1f);
        });
        Assert.DoesNotContain("Sound:", log);
        // The missile picked up at x = 20 before the replay still shows after it, so the count
        // outlives the reloaded scene.
        Assert.Equal("4", Text("MissileLabel"));
        Constants.setSound(0);
        Constants.setMusic(0);
        log = Output(() =>
        {
            Click("PauseButton");
            Click("ReplayButton");
            Wait(5.1f);
            Move("PlayerCar0(Clone)", 20, 0, 0);
        });
        Assert.Contains("MenuAudio plays ButtonClick", log);
        Assert.Contains("GameAudio plays GameMusic", log);
        Assert.Contains("GameAudio plays CashCollect", log);
    }

    [Fact]
    public void TopBarShowsTheCashAndOpensAndClosesItsScreens()
    {
        Start("MainMenu", () => PlayerPrefs.SetInt("TotalCash", 250));
        // The cash label is filled from the saved TotalCash when the menu loads.
        Assert.Equal("250", Text("CashLabel"));
        Click("StoreButton");
        Assert.True(Shown("Store") && Shown("StoreBack"));
        Assert.False(Shown("MenuCamera"));
        Click("StoreBack");
        Assert.False(Shown("Store") || Shown("StoreBack"));
        Assert.True(Shown("MenuCamera"));
        Click("MoreGamesButton");
        Assert.True(Shown("MoreGames") && Shown("MoreGamesBack"));
        Click("MoreGamesBack");
        Assert.False(Shown("MoreGames") || Shown("MoreGamesBack"));
        Click("DailyBonusButton");
        Assert.True(Shown("DailyPopup"));
        string log = Output(() => { Click("RateUsButton"); Click("WatchVideoButton"); });
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.racinggame", log);
        // Rate-us and watch-video each play the button click once, which gives two occurrences.
        Assert.Equal(2, log.Split("plays ButtonClick").Length - 1);
    }

    [Fact]
    public void PlayShowsTheStageListAfterATenthWhileTheCameraTweensThereAndItsStageOpensTheMission()
    {
        Start("MainMenu");
        Click("RaceButton");
        // The stage list appears between 0.1 s and 0.24 s after the click, while the camera tween
        // is still running. At about 0.74 s the camera lies strictly between x = 601 and 699, and
        // by about 1.34 s it has reached 700.
        Wait(0.1f);
        Assert.False(Shown("Screen7"));
        Wait(0.14f);
        Assert.True(Shown("Screen7") && Shown("Screen0"));
        Assert.False(Shown("Screen6"));
        Wait(0.5f);
        Assert.InRange(Find("MenuCamera").transform.position.x, 601f, 699f);
        Wait(0.6f);
        Assert.Equal(700f, Find("MenuCamera").transform.position.x, 3);
        // Stage 2 starts locked, so Stage 1 is the one that opens the mission, which is scene
        // index 2. Home on the pause panel goes back to index 0.
        Assert.False(Interactable("Stage2"));
        Click("Stage1");
        Assert.True(Shown("Loading"));
        Wait(0.1f);
        Assert.Equal(2, Application.loadedLevel);
        Click("PauseButton");
        Click("HomeButton");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void ShowroomShowsALockedCarThatBillingDoesNotUnlockAndGoesBack()
    {
        Start("MainMenu");
        // Ownership is stored as 0 for owned and 1 for locked. Car 0 reads 0 even against a
        // default of 1, so its entry was written, and car 6 starts at 1.
        Assert.Equal(0, PlayerPrefs.GetInt("VehicleBuy_0", 1));
        Assert.Equal(1, PlayerPrefs.GetInt("VehicleBuy_6"));
        Click("RightArrow");
        Assert.True(Shown("Car1") && Shown("Stats1") && Shown("BuyButton") && Shown("Lock"));
        Assert.False(Shown("Car0") || Shown("Stats0"));
        Assert.Equal("1000$", Text("Price"));
        Assert.False(Interactable("RaceButton"));
        Assert.Equal(1, Singleton<GameController>.Instance.SelectedVehicle);
        // Billing answers unpaid for both purchases, so the lock stays. Calling UnlockAll_Content
        // directly is what removes the lock, enables Race and sets car 6 to 0.
        string log = Output(() => { Click("BuyButton"); Click("UnlockAllButton"); });
        Assert.Contains("Billing: car1 not paid", log);
        Assert.Contains("Billing: unlock_all not paid", log);
        Assert.True(Shown("Lock"));
        Find("Showroom").GetComponent<VehicleSelection>().UnlockAll_Content();
        Assert.False(Shown("Lock") || Shown("BuyButton") || Shown("UnlockAllButton"));
        Assert.True(Interactable("RaceButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("VehicleBuy_6"));
        log = Output(() => Click("BackButton"));
        Assert.Contains("GameAudio plays VoiceWelcome", log);
        Fading fading = Find("Sound").GetComponent<Fading>();
        // The back button starts a fade on the Sound object. Half a second in, it is still running
        // above 0.5 alpha; by one second it has switched itself off. The camera reaches x = 500
        // after about two seconds.
        Wait(0.5f);
        Assert.True(fading.enabled && fading.alpha > 0.5f);
        Wait(0.5f);
        Assert.False(fading.enabled);
        Assert.True(Shown("Screen5"));
        Assert.False(Shown("Screen6"));
        Wait(1.2f);
        Assert.Equal(500f, Find("MenuCamera").transform.position.x, 3);
    }

    [Fact]
    public void ArrowsWrapFromTheFirstCarToTheLastAndBack()
    {
        Start("MainMenu");
        // Seven cars, 0 to 6, form a ring: left from car 0 lands on car 6, and right from car 6
        // returns to car 0.
        Click("LeftArrow");
        Assert.True(Shown("Car6"));
        Assert.Equal("6000$", Text("Price"));
        Click("RightArrow");
        Assert.True(Shown("Car0"));
        Assert.Equal("0$", Text("Price"));
        Assert.True(Interactable("RaceButton"));
    }

    [Fact]
    public void SeedingNeverOverwritesSavedOwnership()
    {
        // Four left presses from car 0 pass cars 6, 5 and 4 and stop on car 3. The 0 written
        // before load must survive the showroom's seeding of defaults.
        Start("MainMenu", () => PlayerPrefs.SetInt("VehicleBuy_3", 0));
        Click("LeftArrow");
        Click("LeftArrow");
        Click("LeftArrow");
        Click("LeftArrow");
        Assert.True(Shown("Car3"));
        Assert.False(Shown("Lock"));
        Assert.Equal(0, PlayerPrefs.GetInt("VehicleBuy_3"));
    }

    [Fact]
    public void ABoughtPackShowsTodaysRewardAndCollectingItPaysOnce()
    {
        Start("MainMenu", () => PlayerPrefs.SetInt("TotalCash", 10));
        Find("DailyCheck").GetComponent<CheckDailyInapp>().ShowAfterPurchaseInApp();
        // The popup opens between 0.9 s and 1.1 s after ShowAfterPurchaseInApp.
        Wait(0.9f);
        Assert.False(Shown("DailyPopup"));
        Wait(0.2f);
        Assert.True(Shown("DailyPage"));
        Assert.False(Shown("PurchasePage"));
        Assert.Equal("X50", Find("Day1").transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(Interactable("Day1"));
        Assert.False(Interactable("Day2"));
        // Day 1 pays 50, so the saved cash goes from 10 to 60. The collected count becomes 1 and
        // the button is disabled, so it cannot pay twice.
        Click("Day1");
        Assert.Equal(60, Constants.GetTotalCash());
        Assert.Equal("60", Text("CashLabel"));
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentInAppCollected"));
        Assert.False(Interactable("Day1"));
        Assert.True(Find("Day1").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Shown("CoinsEffect(Clone)"));
        // The coin effect is removed about two seconds after collecting.
        Wait(2.1f);
        Assert.False(Shown("CoinsEffect(Clone)"));
        Click("CloseButton");
        Assert.False(Shown("DailyPopup"));
    }

    /// <summary>
    /// Writes a bought daily pack with the given number of days already collected. A null hour
    /// count saves no login time, and the theory below shows the reward then appears as on a first
    /// login.
    /// </summary>
    static void Bought(int? hoursSinceCollection, int collected)
    {
        PlayerPrefs.SetInt("dailyInApp", 1);
        PlayerPrefs.SetInt("CurrentInAppCollected", collected);
        if (hoursSinceCollection.HasValue)
        {
            PlayerPrefs.SetInt("HasLoginInApp", 0);
            // The time is stored as DateTime text in the current culture, set back by the given
            // number of hours.
            PlayerPrefs.SetString("LoginDayTime", DateTime.Now.AddHours(-hoursSinceCollection.Value).ToString());
        }
    }

    [Theory]
    [InlineData(null, true)]
    [InlineData(23, false)]
    [InlineData(25, true)]
    public void AtStartABoughtPackShowsTheRewardOnFirstLoginOrAfterADay(int? hours, bool shown)
    {
        Start("MainMenu", () => Bought(hours, 2));
        Wait(1.1f);
        Assert.Equal(shown, Shown("DailyPopup"));
        if (shown)
            Assert.True(Interactable("Day3"));
    }

    [Fact]
    public void TheSeventhCollectionEndsThePack()
    {
        Start("MainMenu", () => Bought(25, 6));
        Wait(1.1f);
        // The collected count is 6 and cash starts at 0, so Day 7 pays 500. Both the bought flag
        // and the collected count then go back to 0.
        Click("Day7");
        Assert.Equal(500, Constants.GetTotalCash());
        Assert.Equal(0, PlayerPrefs.GetInt("dailyInApp"));
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentInAppCollected"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void OpenDailyInAppShowsTheDailyPageOnlyWhenBought(bool bought)
    {
        Start("MainMenu", () => { if (bought) Bought(1, 0); });
        Click("DailyPackButton");
        Assert.True(Shown("DailyPopup"));
        // The daily pack button opens the popup either way: a bought pack shows the reward page,
        // otherwise the purchase page shows.
        Assert.Equal(bought, Shown("DailyPage"));
        Assert.Equal(!bought, Shown("PurchasePage"));
    }

    [Fact]
    public void AdsSetUpCreatesOneMainObjectNeverTwice()
    {
        string log = Output(() => Start("MainMenu"));
        Assert.Contains("Ads: AdColony 1.0 initialized with app app-id, zone zone-id", log);
        Assert.NotNull(Find("Main").GetComponent<AdColonyConFig>());
        log = Output(() =>
        {
            // A second settings component on a new object, run for one frame, must not initialize
            // again or create a second Main object.
            new GameObject("MoreAds").AddComponent<AdColonySettings>();
            Engine.Frame(0.02f);
        });
        Assert.DoesNotContain("initialized", log);
        Assert.Equal(1, Count("Main"));
    }
}
