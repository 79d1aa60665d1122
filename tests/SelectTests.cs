/*
 * Builds a level-selection scene with a given number of unlocked levels and an optional next
 * level, then drives it with click coordinates and waits sent through scene.Command. Open empties
 * the scene first, so a test can reopen it with other progress. Click aims one pixel inside a
 * button's screen rect, and ClickFlight aims at a flight's point. The checks read button
 * visibility and textures, which flight objects are active, the prefs, the selected flight in
 * selectedBikeData and the name of the loaded level.
 */
using UnityEngine;
using Xunit;

public class SelectTests : SceneTest
{
    SelectScene scene;

    /// <summary>
    /// Every test starts with no levels unlocked unless it reopens the scene.
    /// </summary>
    public SelectTests() => Open(0);

    // a scene of its own, as Unity loads it
    void Open(int levelsUnlocked, int? nextLevel = null)
    {
        EmptyScene();
        scene = new SelectScene(levelsUnlocked, nextLevel);
    }

    void Click(string button)
    {
        // The one-pixel offset keeps the click inside the rect rather than on its edge.
        Rect r = scene.buttons[button].GetScreenRect();
        scene.Command($"{r.x + 1f} {r.y + 1f}");
    }

    /// <summary>
    /// Flights are numbered from 1, while flightPoints is indexed from 0.
    /// </summary>
    void ClickFlight(int flight) => scene.Command($"{scene.flightPoints[flight - 1].x} {scene.flightPoints[flight - 1].y}");

    bool Shows(string name) => scene.buttons[name].gameObject.activeSelf;

    /// <summary>
    /// Flight objects are named "flight" + number + "." + colour.
    /// </summary>
    bool Active(string flight) => scene.flights.Find(f => f.name == flight).activeSelf;

    [Fact]
    public void ColourButtonShowsThatColourOfEachUnlockedFlight()
    {
        Open(4);
        // With four levels unlocked, f12 switches flights 1 and 3 to colour 2.
        Click("f12");
        Assert.True(Active("flight1.2") && Active("flight3.2"));
        Assert.False(Active("flight1.1") || Active("flight3.1"));
        Assert.True(Active("flight2.1") && Active("flight4.1")); // flight 2 not shared, flight 4 locked
        // After the share unlock, colour 3 reaches flight 2 as well.
        UnlockShare();
        Click("f13");
        Assert.True(Active("flight1.3") && Active("flight2.3") && Active("flight3.3"));
    }

    void UnlockShare()
    {
        selectedBikeData.unlockShareBike();
        // The two-second wait lets the share button's hide delay pass.
        scene.Command("wait 2");
    }

    [Fact]
    public void LocksAndNotesHideAsLevelsPassThreeSixAndNine()
    {
        Assert.True(Shows("lock3") && Shows("complete3") && Shows("fbshare"));
        Open(7);
        // Seven levels clear the locks and notes for 3, 4 and 6 but not for 5 and 9. They also set
        // the flight 4 colour 3 pref, while flight 5 colour 1 stays unset and reads as an empty
        // string.
        Assert.False(Shows("lock3") || Shows("complete3") || Shows("lock4") || Shows("complete6"));
        Assert.True(Shows("lock5") && Shows("complete9"));
        Assert.Equal("true", PlayerPrefs.GetString(gameEnum.flight43unlocked));
        Assert.Equal("", PlayerPrefs.GetString(gameEnum.flight51unlocked));
        Open(10);
        Assert.False(Shows("lock5") || Shows("complete9"));
    }

    [Fact]
    public void BrowsingShowsTheBrowsedFlightsColoursAndName()
    {
        // One click on next moves to flight 2. The f12 button takes texture f22, and the name and
        // details show flight 2 in colour 1.
        Click("next");
        Assert.Equal(1, SelectCar.clickCount);
        Assert.Equal("f22", scene.buttons["f12"].texture.name);
        Assert.Equal("f21name", scene.buttons["flightname"].texture.name);
        Assert.Equal("f21details", scene.buttons["flightdetails"].texture.name);
        // Five clicks leave the count at 4, the fifth flight, so next stops there. Previous then
        // returns to flight 4.
        for (int i = 0; i < 4; i++) Click("next");
        Assert.Equal(4, SelectCar.clickCount);
        Assert.Equal("f53", scene.buttons["f13"].texture.name);
        Click("previous");
        Assert.Equal("f41name", scene.buttons["flightname"].texture.name);
    }

    [Fact]
    public void ShareButtonOnAFreshStartUnlocksFlightTwoAndHidesTwoSecondsLater()
    {
        Click("fbshare");
        Assert.Equal("true", PlayerPrefs.GetString(gameEnum.gplusclicked));
        Assert.Equal("true", PlayerPrefs.GetString(gameEnum.flight23unlocked));
        // The button is still shown at 1.9 seconds and hides at 2.
        scene.Command("wait 1.9");
        Assert.True(Shows("fbshare"));
        scene.Command("wait 0.1");
        Assert.False(Shows("fbshare"));
    }

    [Fact]
    public void UnlockShareBikeFromOutsideUnlocksFlightTwo()
    {
        // While flight 2 is locked, clicking it selects nothing.
        ClickFlight(2);
        Assert.Null(selectedBikeData.selectedbike);
        UnlockShare();
        Assert.False(Shows("fbshare"));
        Assert.Equal("true", PlayerPrefs.GetString(gameEnum.flight21unlocked));
        ClickFlight(2);
        Assert.Equal("flight21", selectedBikeData.selectedbike);
    }

    [Fact]
    public void StoreButtonLoadsTheStore()
    {
        Click("store");
        Assert.Equal("Store", Application.loadedLevelName);
    }

    [Fact]
    public void PickingAFlightGoesThroughLoadingToLevelSelection()
    {
        // The Loading level comes first, and a 0.02 second wait moves on to LEVELSELECTION.
        ClickFlight(1);
        Assert.Equal("flight11", selectedBikeData.selectedbike);
        Assert.Equal("Loading", Application.loadedLevelName);
        scene.Command("wait 0.02");
        Assert.Equal("LEVELSELECTION", Application.loadedLevelName);
    }

    [Fact]
    public void PickingAFlightAfterALevelCompleteGoesToTheNextLevel()
    {
        // With level 5 as the next level, choosing colour 3 and flight 3 loads LEVEL5 directly and
        // clears the came-from-level-complete flag.
        Open(4, 5);
        Click("f13");
        ClickFlight(3);
        Assert.Equal("flight33", selectedBikeData.selectedbike);
        Assert.Equal("LEVEL5", Application.loadedLevelName);
        Assert.False(selectedBikeData.cameFromLevelCompeter);
    }

    [Fact]
    public void ClickOnALockedFlightDoesNothing()
    {
        ClickFlight(4);
        Assert.Null(selectedBikeData.selectedbike);
        // The level name stays the empty one loaded by EmptyScene.
        Assert.Equal("", Application.loadedLevelName);
    }
}
