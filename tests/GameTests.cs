/*
 * Drives the whole game through text commands, passed in order to Host.Do: clicking a named
 * button, setting an input axis, pressing an action, moving the player to a named place or running
 * a number of frames. The constructor resets shared state before each test, so every test begins
 * on the menu of a first run. Get and Object look up game objects by name, and Stock exposes the
 * player's inventory, which tests write into to set up amounts. Each test then checks positions,
 * component fields, UI text and inventory counts against worked values.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one process-wide engine, as Unity's is: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job played as the start builds and runs it, from a first run on the menu.</summary>
public class GameTests
{
    /// <summary>
    /// xUnit builds a new GameTests for each test, so this reset runs before every one.
    /// </summary>
    public GameTests()
    {
        // Removing the saved preferences drops settings written by an earlier test, such as the
        // sensitivity of 2.5; File.Delete raises no error when the file is already gone.
        File.Delete(PlayerPrefs.path);
        foreach (string axis in new[] { "Horizontal", "Vertical", "Mouse X", "Mouse Y" })
        {
            // Axis values persist between tests, so one left at 1 would keep the player walking in
            // the next test.
            Input.SetAxis(axis, 0);
        }
        // Runs after the reset, so the menu finds no saved preferences.
        Scenes.Start();
    }

    /// <summary>
    /// Commands run in the given order, each after the previous one.
    /// </summary>
    static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Do(command);
        }
    }

    static T Get<T>(string name) where T : class => Host.Find(name, false).GetComponent<T>();
    static GameObject Object(string name) => Host.Find(name, false);
    /// <summary>
    /// Returns the player's live dictionary, so writes here change the game's inventory and the
    /// game's changes read back here.
    /// </summary>
    static Dictionary<string, int> Stock => Get<Inventory>("player").inventory;

    [Fact]
    public void MainMenu_OpensSettingsGoesBackPlaysAndQuits()
    {
        Do("click settings");
        Assert.False(Object("main").activeSelf);
        Assert.True(Object("setting").activeSelf);
        Do("click save");
        Assert.True(Object("main").activeSelf);
        Assert.False(Object("setting").activeSelf);
        Do("click quit");
        Assert.True(Application.quitRequested);
        // The flag is shared state; clearing it keeps this quit request out of the play click and
        // out of later tests.
        Application.quitRequested = false;
        Do("click play");
        // Starting play removes the menu object, so looking it up gives null.
        Assert.Null(Object("menu"));
        Assert.NotNull(Object("player"));
    }

    [Fact]
    public void Settings_CycleAndAreReadAtTheNextStart()
    {
        Do("click settings");
        var fps = new List<string>();
        var reso = new List<string>();
        for (int i = 0; i < 4; i++)
        {
            Do("click fps", "click reso");
            fps.Add(Get<Text>("fpsText").text + "@" + Application.targetFrameRate);
            reso.Add(Get<Text>("resoText").text + "@" + Screen.height);
        }
        // One click turns 60 into 120, so the cycle is 30, 60, 120; after four clicks it lands on
        // 120 again, and each label matches the applied frame rate.
        Assert.Equal(new[] { "120@120", "30@30", "60@60", "120@120" }, fps);
        // Resolution cycles 720, 1080, 1440 the same way, with Screen.height following the label.
        Assert.Equal(new[] { "2304 * 1440@1440", "1280 * 720@720", "1920 * 1080@1080", "2304 * 1440@1440" }, reso);
        Do("slide sensi 2.5");

        // Starting again without deleting the preferences shows the values saved above coming back
        // into the menu and, after play, into FpsControler and MouseLook.
        Scenes.Start();
        Assert.Equal(120, Get<MainMenu>("menu").fps);
        Assert.Equal(1440, Get<MainMenu>("menu").resolution);
        Assert.Equal(2.5f, Get<Slider>("sensi").value);
        Do("click play");
        Assert.Equal(120, Get<FpsControler>("game").targetFPS);
        Assert.Equal(2.5f, Get<MouseLook>("camera").mouseSensitivity);
    }

    [Fact]
    public void Player_WalksWithItsAnimationFlagsJumpsAndFallsBackToTheFloor()
    {
        Do("click play", "axis Vertical 1", "axis Horizontal -1", "frames 30");
        Animator animator = Get<Animator>("player");
        Assert.True(animator.GetBool("isWalking") && animator.GetBool("isStrafingLeft"));
        Assert.False(animator.GetBool("isWalkingBack") || animator.GetBool("isStrafingRight"));
        // Both axes reach 6 after 30 frames, so a diagonal move is not scaled down against a
        // straight one.
        Assert.Equal(6, Object("player").transform.position.z, 3);
        Assert.Equal(-6, Object("player").transform.position.x, 3);

        Do("axis Vertical 0", "axis Horizontal 0", "press Jump", "frames 20");
        // Twenty frames after the jump the player is between 1.5 and 3.1 up; 100 more bring it
        // back to exactly 0, and with both axes at 0 the walking flag is off.
        Assert.InRange(Object("player").transform.position.y, 1.5f, 3.1f);
        Do("frames 100");
        Assert.Equal(0, Object("player").transform.position.y);
        Assert.False(animator.GetBool("isWalking"));
    }

    [Fact]
    public void MouseLook_TurnsOnAFirstRunAndClampsThePitch()
    {
        Do("click play", "axis Mouse X 60", "frames 60", "axis Mouse X 0");
        // Holding Mouse X at 60 for 60 frames turns the player 60 degrees of yaw.
        Assert.Equal(60, Object("player").transform.eulerAngles.y, 1);
        Do("axis Mouse Y 6000", "frames 2");
        // An oversized Mouse Y pins the pitch at its limit; eulerAngles reports 0 to 360, so 280
        // is −80 degrees, and the opposite limit checked below is 60.
        Assert.Equal(280, Object("camera").transform.localRotation.eulerAngles.x, 1);
        Do("axis Mouse Y -6000", "frames 2");
        Assert.Equal(60, Object("camera").transform.localRotation.eulerAngles.x, 1);
    }

    [Fact]
    public void Door_SlidesOpenAroundThePlayerAndShutsBehind()
    {
        Do("click play", "goto door", "frames 15");
        // After 15 frames door1 has slid 1.7 from its closed z of 20, and door2 sits 3.4 behind
        // it.
        Assert.Equal(21.7f, Object("door1").transform.position.z, 2);
        Assert.Equal(18.3f, Object("door2").transform.position.z, 2);
        Do("goto spawn", "frames 20");
        // Twenty frames after the player leaves, door1 is back at 20.
        Assert.Equal(20, Object("door1").transform.position.z, 2);
    }

    [Fact]
    public void Airlock_WaitsForBothDoorsThenFillsAndOpensTheSpaceDoor()
    {
        Do("click play", "goto airlock", "frames 60", "press Take", "frames 30");
        ParticleSystem oxygen = Get<ParticleSystem>("oxygen");
        // Thirty frames after Take the inner doors are still open and no oxygen flows; by 70
        // frames they are shut and filling has begun.
        Assert.False(Get<sasBaseDoors>("airlock").isClose);
        Assert.False(oxygen.isPlaying);
        Do("frames 40");
        Assert.True(Get<sasBaseDoors>("airlock").isClose);
        Assert.True(oxygen.isPlaying);
        // After 620 more frames filling stops and the space door opens, turning the outer door
        // away from 0 yaw.
        Do("frames 620");
        Assert.False(oxygen.isPlaying);
        Assert.True(Get<sasSpaceDoor>("airlock").open);
        Assert.True(Object("outer").transform.eulerAngles.y > 0);
    }

    [Fact]
    public void WaterTank_FillsThePlayerToTheCap()
    {
        Do("click play");
        Stock["water"] = 90;
        WaterMonitor tank = Get<WaterMonitor>("tank");
        Do("goto tank");
        int before = tank.waterAmount;
        float level = Object("water").transform.position.y;
        Do("press Take");
        // 90 plus the tank's 10 reaches the cap of 100; the tank loses exactly the 10 given and
        // its water surface drops 0.25.
        Assert.Equal(100, Stock["water"]);
        Assert.Equal(before - 10, tank.waterAmount);
        Assert.Equal(level - 0.25f, Object("water").transform.position.y, 3);
    }

    [Fact]
    public void WaterTank_GivesAllItHoldsAndNothingBelowTen()
    {
        Do("click play", "goto tank");
        WaterMonitor tank = Get<WaterMonitor>("tank");
        Stock["water"] = 0;
        tank.waterAmount = 9;
        // With 9 in the tank nothing is given; with 20 and an empty player all 20 go over, leaving
        // the tank at 0.
        Do("press Take");
        Assert.Equal(0, Stock["water"]);
        tank.waterAmount = 20;
        Do("press Take");
        Assert.Equal(20, Stock["water"]);
        Assert.Equal(0, tank.waterAmount);
    }

    [Fact]
    public void MonitorPanel_PoursWaterStepsTemperatureAndCloses()
    {
        Do("click play", "goto monitor", "press Take");
        Monitor monitor = Get<Monitor>("monitor");
        Assert.True(Object("monitorPanel").activeSelf);
        // Opening the panel frees and shows the cursor so its buttons can be clicked.
        Assert.True(Cursor.visible && Cursor.lockState == CursorLockMode.None);
        Do("click waterIn");
        // One pour takes 5 from the player, 100 to 95, and the monitor then holds 45.
        Assert.Equal(45, monitor.waterAmount);
        Assert.Equal(95, Stock["water"]);
        var steps = new List<string>();
        for (int i = 0; i < 3; i++)
        {
            Do("click temp");
            steps.Add(monitor.tempModifier + ":" + monitor.waterForGrowStep + "/" + monitor.growStepTime);
        }
        // Temperature steps 1.5, 2 and back to 1, each setting water per grow step and step time:
        // 24 and 45, 30 and 30, 15 and 60.
        Assert.Equal(new[] { "1.5:24/45", "2:30/30", "1:15/60" }, steps);
        Assert.Equal("Water 45\nTemperature x1", Get<Text>("monitorText").text);

        Stock["water"] = 4;
        // With 4 left, less than the 5 a pour takes, nothing is poured.
        Do("click waterIn");
        Assert.Equal(45, monitor.waterAmount);
        Do("click closeMonitor");
        Assert.False(Object("monitorPanel").activeSelf);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void Plant_GrowsOnWaterStopsDryRegrowsOnPouredWaterAndIsHarvested()
    {
        Do("click play");
        Monitor monitor = Get<Monitor>("monitor");
        HoublonGrowScript plant = Get<HoublonGrowScript>("plant");
        // Set directly, without the temp button.
        monitor.tempModifier = 2;
        Do("frames 1800");
        // 1800 frames give one grow step, leave the monitor at 10 water and raise the hops to
        // 0.43.
        Assert.Equal(1, plant.growStep);
        Assert.Equal(10, monitor.waterAmount);
        Assert.Equal(0.43f, Object("hops").transform.position.y, 3);

        Do("frames 1800");
        // Another 1800 frames on 10 water add no step.
        Assert.Equal(1, plant.growStep);
        Do("goto monitor", "press Take", "click waterIn", "click waterIn", "click waterIn", "click waterIn", "click closeMonitor");
        // Four pours of 5 raise 10 to 30, still not enough for growIsOk.
        Assert.Equal(30, monitor.waterAmount);
        Assert.False(monitor.growIsOk);
        Do("click waterIn", "goto monitor", "press Take", "click waterIn", "click closeMonitor", "frames 1800");
        // After one more pour the plant reaches step 2 within 1800 frames.
        Assert.Equal(2, plant.growStep);

        Do("goto plant", "press Take");
        // Harvest at step 2 gives 50 hops and resets the step and the hops height to 0.
        Assert.Equal(50, Stock["houblon"]);
        Assert.Equal(0, plant.growStep);
        Assert.Equal(0, Object("hops").transform.position.y, 3);
    }

    [Fact]
    public void Harvest_NeedsRoomForSeventyAndIsCappedAtTheMaximum()
    {
        Do("click play", "goto plant");
        HoublonGrowScript plant = Get<HoublonGrowScript>("plant");
        plant.growStep = 4;
        Stock["houblon"] = 30;
        Do("press Take");
        // At step 4 a stock of 30 blocks the harvest and leaves the plant as it was; at 20 it goes
        // through, capped at 100.
        Assert.Equal(30, Stock["houblon"]);
        Assert.Equal(4, plant.growStep);
        Stock["houblon"] = 20;
        Do("press Take");
        Assert.Equal(100, Stock["houblon"]);
        Assert.Equal(0, plant.growStep);
    }

    [Fact]
    public void Vat_TakesHopsUpToItsMaximumBrewsAndGivesBeerOfItsStyle()
    {
        Do("click play");
        Stock["houblon"] = 150;
        Do("goto vat-blonde", "press Take", "click houblonIn", "click brew");
        // houblonIn moves hops only up to the vat's limit of 100, so 150 leaves 50 with the
        // player.
        Assert.Equal(50, Stock["houblon"]);
        Assert.Equal("beerBlonde\nHoublon 100 / 100\nBeer 0\nBrewing", Get<Text>("beerText").text);
        Do("frames 600", "click takeBeer", "click closeBeer");
        // 600 frames of brewing yield 100 blonde beer, which the HUD then lists.
        Assert.Equal(100, Stock["beerBlonde"]);
        Assert.False(Object("beerPanel").activeSelf);
        Assert.Contains("beerBlonde 100", Get<Text>("hud").text);

        Do("goto vat-ipa", "press Take");
        // Each vat names its own style on the panel's first line.
        Assert.StartsWith("beerIPA\n", Get<Text>("beerText").text);
    }

    [Fact]
    public void TradingHall_BuysTheShownStyleOnlyWhenThePlayerHasIt()
    {
        Do("click play", "goto trading", "frames 300");
        // Single fails unless exactly one style sign is active after 300 frames; key turns
        // "blonde" into "beerBlonde" and "IPA" into "beerIPA".
        string shown = new[] { "blonde", "red", "IPA" }.Single(name => Object(name).activeSelf);
        string key = "beer" + char.ToUpper(shown[0]) + shown.Substring(1);
        Do("press Take");
        // Without beer of the shown style no sale happens and the sign stays.
        Assert.Equal(5000, Stock["money"]);
        Assert.True(Object(shown).activeSelf);
        Stock["beerBlonde"] = Stock["beerRed"] = Stock["beerIPA"] = 3;
        Do("press Take");
        // The sale pays 500, empties only the shown style, leaves the other two styles' 6 beers
        // and hides the sign.
        Assert.Equal(5500, Stock["money"]);
        Assert.Equal(0, Stock[key]);
        Assert.Equal(6, Stock["beerBlonde"] + Stock["beerRed"] + Stock["beerIPA"]);
        Assert.False(Object(shown).activeSelf);
    }

    [Fact]
    public void Ship_LoadsAllBeerFliesOnceFullAndPaysOnReturn()
    {
        Do("click play", "goto ship");
        Stock["beerRed"] = 5;
        Do("press Take", "frames 10");
        // Loading 5 red beers takes them all but does not launch; the console stays up.
        Assert.Equal(0, Stock["beerRed"]);
        Assert.True(Object("console").activeSelf);
        Stock["beerBlonde"] = Stock["beerIPA"] = 3;
        Do("press Take", "frames 300");
        // A second load, 11 beers in all, launches: 300 frames later the body is 45 to 55 up and
        // the console hidden.
        Assert.False(Object("console").activeSelf);
        Assert.InRange(Object("body").transform.position.y, 45, 55);
        Do("frames 300");
        // On return it pays 50 per beer, 11 × 50 = 550, and lands at 0 with the console back.
        Assert.Equal(5000 + 11 * 50, Stock["money"]);
        Assert.Equal(0, Object("body").transform.position.y);
        Assert.True(Object("console").activeSelf);
    }

    [Fact]
    public void DayCycle_CountsTheDayAndChargesItsCost()
    {
        Do("click play", "frames 1198");
        // After 1198 frames it is still day 1; the next frame starts day 2 and charges 10, 5000 to
        // 4990.
        Assert.Equal(1, Get<DayCycle>("game").day);
        Do("frames 1");
        Assert.Equal(2, Get<DayCycle>("game").day);
        Assert.Equal(4990, Stock["money"]);
    }

    [Fact]
    public void Hud_ShowsDayAndInventoryAndThePromptOnlyWhereTakeWorks()
    {
        Do("click play");
        // A fresh start shows day 1, no hops, water at its cap of 100, no beer and 5000 money.
        Assert.Equal("Day 1\nhoublon 0\nwater 100\nbeerBlonde 0\nbeerRed 0\nbeerIPA 0\nmoney 5000", Get<Text>("hud").text);
        // The Take prompt shows at the tank and hides again at spawn.
        Assert.False(Object("take").activeSelf);
        Do("goto tank");
        Assert.True(Object("take").activeSelf);
        Do("goto spawn");
        Assert.False(Object("take").activeSelf);
    }
}
