/*
 * Drives the MainMenu, Store and Tracks scenes through their button handlers and checks prefs,
 * labels, shown objects and the loaded scene. Each test starts with empty prefs, car 1 selected
 * and no cash.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// play shows "Loading..." at once, but the car and scene change only take effect when
    /// Engine.LoadPending runs the deferred load.
    /// </summary>
    [Fact]
    public void PlayOwnsTheFirstCarAndLoadsTheStore()
    {
        Load("MainMenu");
        var menu = Find<MenuManager>();
        menu.play();
        Assert.Equal("Loading...", menu.L.text);
        Engine.LoadPending();
        Assert.Equal("Collected", PlayerPrefs.GetString("InCollection1"));
        Assert.Equal("Store", Application.loadedLevelName);
    }

    [Fact]
    public void MoreGamesOpenStorePagesAndItsButtonShowsOnlyInTheFreeVersion()
    {
        // With ProVersion unset the button stays hidden. It appears only once ProVersion is "OFF".
        Load("MainMenu", "MenuManager MoreGames");
        Assert.False(Shown("More Games"));
        PlayerPrefs.SetString("ProVersion", "OFF");
        Load("MainMenu");
        Assert.True(Shown("More Games"));
        Mission(1, "GameManager Open_BikeGame", "GameManager Open_Panda");
        // Three store pages are opened: one by MoreGames and one each by Open_BikeGame and
        // Open_Panda. The prefix match counts all three.
        Assert.Equal(3, Printed("open https://play.google.com/store/apps/"));
    }

    /// <summary>
    /// Browsing starts at car 1. Next shows car 2, which is not owned. Two Previous steps go 2 → 1
    /// → 3, wrapping over three cars, and one Next wraps from 3 back to the owned car 1.
    /// </summary>
    [Fact]
    public void BrowsingWrapsAndShowsPriceAndLockOfCarsNotOwned()
    {
        Load("Store", "StoreMenu Next");
        var store = Find<StoreMenu>();
        Assert.Equal("500", Text("Price"));
        Assert.False(store.RaceBtn.enabled);
        Assert.True(Shown("Locked"));
        Play("StoreMenu Previous", "StoreMenu Previous");
        Assert.True(Shown("3"));
        Play("StoreMenu Next");
        Assert.True(store.RaceBtn.enabled);
        Assert.False(Shown("Price"));
    }

    /// <summary>
    /// 400 is less than the 500 price, so nothing is taken. After about a second the notification
    /// hides.
    /// </summary>
    [Fact]
    public void BuyingTakesThePriceOnlyWithEnoughCash()
    {
        PlayerPrefs.SetInt("TotalCash", 400);
        Load("Store", "StoreMenu Next", "StoreMenu Buy");
        Assert.Equal("Less   Cash", Text("Message"));
        Assert.Equal(400, Pref("TotalCash"));
        Play("wait 1.1");
        Assert.False(Shown("Notification"));
        // With 600 cash the purchase goes through and leaves 600 − 500 = 100. The exact message
        // texts, including the three spaces, are compared.
        PlayerPrefs.SetInt("TotalCash", 600);
        Play("StoreMenu Buy");
        Assert.Equal("Purchased", Text("Message"));
        Assert.Equal("100", Text("Cash"));
        Assert.Equal("True", PlayerPrefs.GetString("InCollection2"));
        Assert.True(Find<StoreMenu>().RaceBtn.enabled);
    }

    /// <summary>
    /// With no stored colour the index is 0, and PrevColour wraps it to 2 (Colour2). Two NextColour
    /// steps go 2 → 0 → 1, and index 1 is stored and shown again on the next load.
    /// </summary>
    [Fact]
    public void PaintCyclesTheColoursAndTheNextVisitShowsTheLastOne()
    {
        Load("Store", "StoreMenu PrevColour");
        Assert.Equal("Colour2", GameObject.Find("1").GetComponent<Renderer>().material.name);
        Play("StoreMenu NextColour", "StoreMenu NextColour");
        Assert.Equal(1, Pref("MyColour"));
        Load("Store");
        Assert.Equal("Colour1", GameObject.Find("1").GetComponent<Renderer>().material.name);
    }

    /// <summary>
    /// The stored index 1 is restored on load, so a single step reaches 2.
    /// </summary>
    [Fact]
    public void NextColourStepsFromTheColourShown()
    {
        PlayerPrefs.SetInt("MyColour", 1);
        Load("Store", "StoreMenu NextColour");
        Assert.Equal("Colour2", GameObject.Find("1").GetComponent<Renderer>().material.name);
    }

    [Fact]
    public void AWatchedAdGivesFiftyCash()
    {
        // Advertisement.Show prints the placement and reports Finished at once, so the reward
        // lands in the same call: 0 + 50 cash.
        Load("Store", "StoreMenu GetMorecoins");
        Assert.Equal(1, Printed("ad rewardedVideo"));
        Assert.Equal("50", Text("Cash"));
    }

    [Fact]
    public void RaceSelectsOnlyAnOwnedCarAndBackGoesToTheMainMenu()
    {
        // Car 3 is owned through its pref. Previous wraps from car 1 to car 3, and NextLevel
        // stores that selection and loads level index 1.
        PlayerPrefs.SetString("InCollection3", "True");
        Load("Store", "StoreMenu Previous", "StoreMenu NextLevel");
        Assert.Equal("3", PlayerPrefs.GetString("SelectedCar"));
        Assert.Equal(1, Application.loadedLevel);
        // The second visit repeats the same steps with car 3 already selected, and the selection
        // stays "3".
        Load("Store", "StoreMenu Previous", "StoreMenu NextLevel");
        Assert.Equal("3", PlayerPrefs.GetString("SelectedCar"));
        Load("Store", "StoreMenu Back");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void Track1SlidesItsMissionCardsAndLoadsTheJungle()
    {
        // iTween.MoveTo sets the target position at once, so the cards sit exactly 850 apart after
        // each slide.
        Load("Tracks", "TracksManager Track1", "TracksManager NextTrack1");
        var tracks = Find<TracksManager>();
        Assert.Equal(-850, tracks.T1Missions[0].transform.localPosition.x);
        Assert.Equal(0, tracks.T1Missions[1].transform.localPosition.x);
        Assert.True(tracks.PT1.activeSelf);
        Play("TracksManager PrevTrack1");
        Assert.Equal(0, tracks.T1Missions[0].transform.localPosition.x);
        Assert.Equal(850, tracks.T1Missions[1].transform.localPosition.x);
        Assert.False(tracks.PT1.activeSelf);
        // Four more slides and a trip back to the main panel. Reopening Track1 then shows PT1
        // inactive and NT1 active again.
        Play("TracksManager NextTrack1", "TracksManager NextTrack1", "TracksManager NextTrack1", "TracksManager NextTrack1", "TracksManager BackToMainPanel", "TracksManager Track1");
        Assert.False(tracks.PT1.activeSelf);
        Assert.True(tracks.NT1.activeSelf);
        Play("TracksManager Mission3Track1");
        Assert.Equal(3, Pref("Mission"));
        Assert.Equal("Jungle", Application.loadedLevelName);
    }

    [Fact]
    public void Track2IsBoughtFor1000CashBeforeItsMissionsLoadTheSnow()
    {
        // 999 is one short of the 1000 price, so nothing is taken. With 1200 cash the unlock
        // leaves 1200 − 1000 = 200, and a second Track2 click opens the now unlocked track.
        PlayerPrefs.SetInt("TotalCash", 999);
        Load("Tracks", "TracksManager Track2");
        Assert.Equal("Less Cash", Text("Message"));
        Assert.Equal(999, Pref("TotalCash"));
        PlayerPrefs.SetInt("TotalCash", 1200);
        Play("TracksManager Track2");
        Assert.Equal("Unlocked", Text("Message"));
        Assert.Equal(200, Pref("TotalCash"));
        Assert.False(Shown("Track2 Lock"));
        Play("TracksManager Track2");
        Assert.True(Shown("Track2"));
        Play("TracksManager Mission2Track2");
        Assert.Equal(2, Pref("Mission"));
        Assert.Equal("Snow", Application.loadedLevelName);
    }

    [Fact]
    public void LevelsLoadTheCityAndTheBackButtonsLeave()
    {
        // BackToMainPanel returns from Track1 to the Tracks panel. Level20 then stores mission 20
        // and loads the city scene.
        Load("Tracks", "TracksManager Track1", "TracksManager BackToMainPanel");
        Assert.True(Shown("Tracks"));
        Assert.False(Shown("Track1"));
        Play("TracksManager Level20");
        Assert.Equal(20, Pref("Mission"));
        Assert.Equal("City Test scaled", Application.loadedLevelName);
        Load("Tracks", "TracksManager BackToStore");
        Assert.Equal("Store", Application.loadedLevelName);
    }
}
