/*
 * Plays the game end to end through the host's scenes and commands. Each test then reads widgets,
 * labels and PlayerPrefs by object name, and only active objects can be found that way. All
 * engine, input and prefs state is static, so tests run one at a time. The constructor clears the
 * state that would leak from an earlier test, and it captures console output so printed ad lines
 * can be counted. Helpers boot to the menu or go straight into level 1 with a chosen drone, and
 * short waits let requested loads and Start calls happen.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the game through the host's scenes and commands, from a fresh start.</summary>
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // xUnit makes a new instance per test, so each test gets its own captured output.
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        // A static flag of General that would otherwise carry over from an earlier test.
        General.levelselectionpanel = false;
        TouchControlsKit.InputManager.axes.Clear();
    }

    static void Run(params string[] lines)
    {
        foreach (var line in lines)
            Program.Do(line);
    }

    /// <summary>
    /// Throws NullReferenceException when no active object has that name, since Find then returns
    /// null.
    /// </summary>
    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static float Alpha(string name) => Find<UIRect>(name).alpha;
    static string Text(string name) => Find<UILabel>(name).text;
    /// <summary>
    /// Counts each time the literal text appears in everything printed since the test began.
    /// </summary>
    int Count(string line) => Regex.Matches(output.ToString(), Regex.Escape(line)).Count;

    static void Boot()
    {
        Program.Start(0);
        // The loading scene lasts four seconds, so 246 frames end on the menu.
        Run("wait 4.1");
    }

    /// <summary>Boots to the menu, plays, selects the drone shown after that many next taps and takes level 1.</summary>
    static General Level1(int nextTaps = 0)
    {
        Boot();
        Run("tap playButton");
        for (int i = 0; i < nextTaps; i++)
            Run("tap nextdrone");
        // A 0.05 s wait is 3 frames; it lets a LoadLevel requested by a tap happen at the end of a
        // frame and lets the new scene's scripts Start.
        Run("wait 0.05", "tap selectbutton", "tap selectlevel1", "wait 0.05");
        return Object.FindObjectOfType<General>();
    }

    [Fact]
    public void BootOpensTheMenuAfterFourSeconds()
    {
        Program.Start(0);
        Run("wait 3.9");
        // After 3.9 s the loading scene (index 0) is still up, and 0.2 s more reaches the menu.
        Assert.Equal(0, Application.loadedLevel);
        Run("wait 0.2");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1f, Alpha("mainmenupanel"));
    }

    [Fact]
    public void DroneBrowserWalksTheFourDronesAndStopsAtTheEnds()
    {
        PlayerPrefs.SetInt("Drone3Unlock", 1);
        Boot();
        Run("tap Previousdrone", "wait 0.05");
        Assert.NotNull(GameObject.Find("drone1"));
        Assert.False(Find<UISprite>("previousdronesprite").enabled);
        Assert.Equal("0", Text("costlabel"));

        Run("tap nextdrone", "wait 0.05");
        Assert.Null(GameObject.Find("drone1"));
        Assert.NotNull(GameObject.Find("drone2"));
        Assert.Equal(new[] { 0.45f, 0.6f, 0.6f }, new[] { "heightsprite", "controlsprite", "speedsprite" }.Select(s => Find<UISprite>(s).fillAmount));
        Assert.Equal(("500", "UNLOCK"), (Text("costlabel"), Text("selectbuttonlabel")));
        Assert.True(Find<UISprite>("previousdronesprite").enabled);

        Run("tap nextdrone", "wait 0.05");
        Assert.Equal(("UNLOCKED", "SELECT"), (Text("costlabel"), Text("selectbuttonlabel")));

        Run("tap nextdrone", "tap nextdrone", "wait 0.05");
        Assert.NotNull(GameObject.Find("drone4"));
        Assert.Equal(("4000", "UNLOCK"), (Text("costlabel"), Text("selectbuttonlabel")));
        // At the last drone the next arrow is both disabled and hidden.
        Assert.Equal((false, 0f), (Find<UISprite>("nextdronesprite").enabled, Alpha("nextdronesprite")));
        Assert.Equal(0.9f, Find<UISprite>("heightsprite").fillAmount);
    }

    [Fact]
    public void BuyingTakesThePriceOrAsksForMorePoints()
    {
        PlayerPrefs.SetInt("Points", 600);
        Boot();
        Run("tap nextdrone", "wait 0.05", "tap selectbutton", "wait 0.05");
        // 600 points less drone 2's 500 leaves 100, and the unlock key is stored as 1.
        Assert.Equal((100, 1), (PlayerPrefs.GetInt("Points"), PlayerPrefs.GetInt("Drone2Unlock")));
        Assert.Equal(("UNLOCKED", "SELECT", "100"), (Text("costlabel"), Text("selectbuttonlabel"), Text("pointslabel")));

        Run("tap nextdrone", "wait 0.05", "tap selectbutton", "wait 0.05");
        // 100 points are too few for drone 3, so the warning shows, fades within a second, and
        // points and unlock stay unchanged.
        Assert.Equal(1f, Alpha("earnmorelabel"));
        Run("wait 1");
        Assert.Equal(0f, Alpha("earnmorelabel"));
        Assert.Equal((100, 0), (PlayerPrefs.GetInt("Points"), PlayerPrefs.GetInt("Drone3Unlock")));
    }

    [Fact]
    public void PointsEqualToThePriceBuyTheDrone()
    {
        // Points equal to the 4000 price are enough and leave 0.
        PlayerPrefs.SetInt("Points", 4000);
        Boot();
        Run("tap nextdrone", "tap nextdrone", "tap nextdrone", "wait 0.05", "tap selectbutton");
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("Points"), PlayerPrefs.GetInt("Drone4Unlock")));
    }

    [Fact]
    public void SelectingADroneOpensTheLevelPanelAndBackReturns()
    {
        Boot();
        Run("tap playButton", "tap selectbutton");
        Assert.True(Menu.drone1b);
        Assert.Equal((1f, 0f), (Alpha("selectlevelpanel"), Alpha("selectdronepanel")));
        Run("tap BacktoSelectDrone");
        Assert.Equal((0f, 1f), (Alpha("selectlevelpanel"), Alpha("selectdronepanel")));
    }

    [Fact]
    public void OnlyUnlockedLevelsLoad()
    {
        Boot();
        Run("tap selectlevel3", "wait 0.05");
        // Level 3 is locked at first, so the menu (index 1) stays; once unlocked it loads at index
        // 4, and level 1 needs no unlock.
        Assert.Equal(1, Application.loadedLevel);
        PlayerPrefs.SetInt("level3unlock", 1);
        Run("tap selectlevel3", "wait 0.05");
        Assert.Equal((4, "Level 3"), (Application.loadedLevel, Application.loadedLevelName));
        Boot();
        Run("tap selectlevel1", "wait 0.05");
        Assert.Equal("Level 1", Application.loadedLevelName);
    }

    [Fact]
    public void MenuQuitBoxShowsAnAdAndAsks()
    {
        Boot();
        Run("tap quitgamebutton");
        Assert.Equal((1f, 0f), (Alpha("quitpanel"), Alpha("mainmenupanel")));
        Assert.Equal(1, Count("ad: AdBuddiz"));
        Run("tap quitgameno");
        Assert.Equal((0f, 1f), (Alpha("quitpanel"), Alpha("mainmenupanel")));
        Run("tap quitgameyes");
        Assert.True(PlayerLoop.quit);
    }

    [Fact]
    public void LevelStartsWithTheChosenDroneAndTheFirstRing()
    {
        PlayerPrefs.SetInt("Drone2Unlock", 1);
        // With drone 2 unlocked, one next tap selects it, so only the second drone is active;
        // level 1 starts at 60 seconds with 2 rings and only the first ring shown.
        var general = Level1(nextTaps: 1);
        Assert.Equal(new[] { false, true, false, false }, Scenes.Drones(general).Select(d => d.activeSelf));
        Assert.Equal(("60", "2", "0"), (Text("timerlabel"), Text("remainingcheckpointslabel"), Text("altitudelabel")));
        Assert.Equal(new[] { true, false }, general.checkpoints.Take(2).Select(r => r.activeSelf));
        var toRing = general.checkpoints[0].transform.position - general.arrow.transform.position;
        var forward = general.arrow.transform.forward;
        // The arrow's forward has unit length, so its dot product with the vector to the ring
        // equals that vector's length only when it points at the ring.
        Assert.Equal(toRing.magnitude, forward.x * toRing.x + forward.y * toRing.y + forward.z * toRing.z, 2);
    }

    [Fact]
    public void SticksTiltMoveClimbToMaxHeightAndTurn()
    {
        var drone = Level1().drone1.transform;
        var body = Object.FindObjectOfType<DroneControl>().transform;
        Run("stick joystick 0 1", "wait 1");
        // Full vertical on the left stick tilts the body by 10 degrees, and drone 1's speed of 10
        // moves it 10 units in one second.
        Assert.Equal(10f, body.eulerAngles.x, 3);
        Assert.Equal(-10f, drone.position.x, 1);

        Run("stick joystick 0 0", "stick joyRight 0 1", "wait 6");
        // Drone 1 stops at its max height of 45, and the max height label shows only while it is
        // there.
        Assert.InRange(drone.position.y, 45f, 45.1f);
        Assert.NotNull(GameObject.Find("maxheightlabel"));
        Run("stick joyRight 0 -1", "wait 0.05");
        Assert.Null(GameObject.Find("maxheightlabel"));

        Run("stick joyRight 1 0", "wait 1");
        // Full horizontal on the right stick turns the heading 60 degrees in one second.
        Assert.Equal(60f, drone.eulerAngles.y, 1);
    }

    [Fact]
    public void ARingGivesPointsAndShowsTheNext()
    {
        var general = Level1();
        Run("ring", "wait 0.2");
        // One ring is worth 50 points; it is removed within 0.2 s and the next ring appears.
        Assert.Equal((50, "1", "50"), (PlayerPrefs.GetInt("Points"), Text("remainingcheckpointslabel"), Text("pointslabel")));
        Assert.Null(GameObject.Find("ring1"));
        Assert.True(general.checkpoints[1].activeSelf);
    }

    [Fact]
    public void TakingTheLastRingCompletesTheLevel()
    {
        Level1();
        Run("ring", "wait 0.2", "ring", "wait 0.05");
        Assert.Equal((1f, 0f), (Alpha("youwon"), Alpha("levelcompletedpanel")));
        Run("wait 1");
        Assert.Equal((1f, 0f), (Alpha("levelcompletedpanel"), Alpha("controlspanel")));
        // Both rings of level 1 give 100 points and unlock level 2, and timeScale 0 freezes the
        // game.
        Assert.Equal((100, 1), (PlayerPrefs.GetInt("Points"), PlayerPrefs.GetInt("level2unlock")));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ASolidHitCrashesButADabbaDoesNot()
    {
        Level1();
        // A hit on an object tagged dabba leaves the crash label hidden and the controls shown.
        Run("stick joyRight 0 1", "wait 0.05", "stick joyRight 0 0", "hit dabba", "wait 0.05");
        Assert.False(DroneControl.startcopter);
        Assert.Equal((0f, 1f), (Alpha("crashedsprite"), Alpha("controlspanel")));

        Run("hit Untagged", "wait 0.05");
        // A hit on an untagged object crashes at once, and the game over panel follows within a
        // second.
        Assert.Equal((1f, 0f, 0f), (Alpha("crashedsprite"), Alpha("controlspanel"), Alpha("gameoverpanel")));
        Run("wait 1");
        Assert.Equal(1f, Alpha("gameoverpanel"));
    }

    [Fact]
    public void RunningOutOfTimeEndsTheGame()
    {
        Level1();
        // At 59.5 s of the 60 second timer the game is not yet over.
        Run("wait 59.5");
        Assert.Equal(0f, Alpha("gameoverpanel"));
        Run("wait 1");
        Assert.Equal((1f, 0f), (Alpha("gameoverpanel"), Alpha("controlspanel")));
    }

    [Fact]
    public void PauseStopsTimeAndMusicUntilPressedAgain()
    {
        var general = Level1();
        var music = general.sound.GetComponent<AudioSource>();
        Run("tap PauseButtonPressed", "wait 2");
        // At timeScale 0 the 2 s wait does not move the timer, the music is paused and the pause
        // button shows the play sprite.
        Assert.Equal((0f, false, "60", "B_Play"), (Time.timeScale, music.isPlaying, Text("timerlabel"), Find<UISprite>("pausesprite").spriteName));
        Assert.Equal((true, 1f), (Find<UISprite>("menusprite").enabled, Alpha("reloadsprite")));
        Run("tap PauseButtonPressed", "wait 2");
        // Once resumed, the same 2 s wait takes the timer from 60 to 58.
        Assert.Equal((1f, true, "58", "B_Pause"), (Time.timeScale, music.isPlaying, Text("timerlabel"), Find<UISprite>("pausesprite").spriteName));
        Assert.Equal(0f, Alpha("reloadsprite"));
    }

    [Fact]
    public void BackKeyOpensTheQuitBoxWithOneAd()
    {
        Level1();
        // Escape pressed twice opens the quit box and stops time, yet only one ad is shown.
        Run("key Escape", "wait 0.05", "key Escape", "wait 0.05");
        Assert.Equal((1f, 0f, 0f), (Alpha("quitgamepanel"), Alpha("controlspanel"), Time.timeScale));
        Assert.Equal(1, Count("ad: AdBuddiz"));
        Run("tap quitmenunobutton");
        Assert.Equal((0f, 1f, 1f), (Alpha("quitgamepanel"), Alpha("controlspanel"), Time.timeScale));
        Run("tap quitmenuyesbutton");
        Assert.True(PlayerLoop.quit);
    }

    [Fact]
    public void RestartMainMenuAndLevelSelectionButtons()
    {
        var general = Level1();
        // Restart reloads the level as a new General with both rings back.
        Run("ring", "wait 0.2", "tap restartbutton", "wait 0.05");
        Assert.NotSame(general, Object.FindObjectOfType<General>());
        Assert.Equal(("Level 1", "2"), (Application.loadedLevelName, Text("remainingcheckpointslabel")));

        // The main menu button goes through the four-second loading scene to the menu's main
        // panel.
        Run("tap mainmenubutton", "wait 4.2");
        Assert.Equal((1f, 0f), (Alpha("mainmenupanel"), Alpha("selectlevelpanel")));

        // The level selection button also comes back through loading, but it opens the menu on the
        // level panel.
        Run("tap selectlevel1", "wait 0.05", "tap levelselectionbutton", "wait 4.2");
        Assert.Equal(("Menu", 0f, 1f), (Application.loadedLevelName, Alpha("mainmenupanel"), Alpha("selectlevelpanel")));
    }

    [Fact]
    public void AdmobInterstitialShowsOnce()
    {
        Boot();
        // The menu shows exactly one AdMob interstitial within its first second.
        Run("wait 1");
        Assert.Equal(1, Count("ad: AdMob interstitial"));
    }
}
