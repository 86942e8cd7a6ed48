/*
 * Drives the example host with typed commands and checks the scene, the printed output and the
 * engine's static clock. Console output goes to a buffer that Printed searches; timeScale is reset
 * because it is static and a test ending in a freeze or slowdown would leave it low; Host.Start
 * then loads the main menu, so each test begins there. Get finds only active objects, so a hidden
 * object makes it throw.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test starts the example's host and types its commands.
public class GameTests
{
    private readonly StringWriter output = new();

    public GameTests()
    {
        System.Console.SetOut(output);
        Time.timeScale = 1;
        Host.Start();
    }

    private static void Run(params string[] lines) { foreach (var line in lines) Host.Run(line); }
    private static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    private static Rigidbody Palet => Get<Rigidbody>("Palet");
    private static bool Turned(string hat) => Get<Transform>(hat).rotation != Quaternion.identity;
    private bool Printed(string text) => output.ToString().Contains(text);

    // Pulls the palet back to pixel height y and lets go; it rests within 2000 frames
    private static float Launch(int y)
    {
        // Three frames from the screen centre, over the palet: at 192 pixels a unit, y 400 pulls
        // about 2.9 units toward -z and y 860 about 0.5; the z speed is read right after the
        // release frame.
        Run("touch 540 960", $"move 540 {y}", "release");
        return Palet.velocity.z;
    }

    [Fact]
    public void MenuButtonsLoadScenesAndQuit()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Run("click play");
        Assert.NotNull(GameObject.Find("Ground"));
        Run("click menu", "click quit");
        Assert.True(quit && GameObject.Find("Hat1"));
    }

    [Fact]
    public void GameSceneResetsPlayers()
    {
        (Host.Player1.name, Host.Player2.score) = ("Ann", 5);
        Run("click play", "wait 1");
        // Expects the first frame of the game scene to reset both shared player assets.
        Assert.Equal(("Player 1", 0), (Host.Player1.name, Host.Player2.score));
    }

    [Fact]
    public void ClickedHatShowsItsInfoAndTurnsAlone()
    {
        // Hats[1] backs Hat2, so its sprite, name and description should fill the panel.
        Run("click hat2", "wait 30");
        Assert.Equal((Host.Hats[1].visual, "Top Hat", "Tall"), (Get<Image>("HatInfoPanel").sprite, Get<Text>("HatName").text, Get<Text>("HatDescription").text));
        Assert.True(Turned("Hat2") && !Turned("Hat1"));
        Run("click hat2");
        Assert.False(Turned("Hat2") || GameObject.Find("HatInfoPanel"));
        Run("click hat1", "wait 30", "click hat3");
        Assert.False(Turned("Hat1"));
    }

    [Fact]
    public void TouchDragsAHatWithItsGrabOffset()
    {
        // The touch lands about 0.05 units right of and above Hat1's centre at (-1, 2); a 96-pixel
        // move each way is 0.5 units, so keeping that offset puts the hat at (-0.5, 2.5).
        Run("click hat1", "touch 358 1354", "move 454 1450");
        Assert.True(Vector3.Distance(new Vector3(-0.5f, 2.5f, 0), Get<Transform>("Hat1").position) < 1e-4f);
        Assert.False(GameObject.Find("HatInfoPanel") || Get<RotateHat>("Hat1").rotateMe);
        // Two touches in one frame, the second a default one (Began at the origin), should end the
        // drag.
        Engine.Frame(new Touch(default, TouchPhase.Moved), default);
        Assert.False(Get<Dragging>("Main Camera").dragging);
        GameObject.Find("Hat4").tag = "Untagged";
        // Pixel (732, 576) is exactly Hat4's centre (1, -2), yet the untagged hat must stay put.
        Run("touch 732 576", "move 800 700");
        Assert.Equal(new Vector3(1, -2, 0), Get<Transform>("Hat4").position);
    }

    [Fact]
    public void PullAndReleaseLaunchesThePalet()
    {
        Run("click play");
        float longPull = Launch(400);
        Assert.False(Get<LineRenderer>("Palet").enabled || GameObject.Find("Arrow"));
        // The scene's aberration starts at 0, so 0 is the value restored after release.
        Assert.Equal(0, Get<ChromaticAberration>("Main Camera").intensity);
        Assert.True(Printed("Scratch_Court") && Printed("Realease_hat_med") && GameObject.Find("ChargeBlue(Clone)"));
        Run("wait 2000");
        Assert.True(Launch(860) < longPull);
        Run("touch 540 960", "move 700 1500");
        // A pull during flight must not steer: x stays 0 while the earlier launch still carries
        // the palet forward.
        Assert.True(Palet.velocity.z > 0 && Palet.position.x == 0);
        Run("wait 2000", "touch 540 960", "move 540 1500");
        Assert.Equal(0, Palet.position.z);
    }

    [Fact]
    public void PaletImpactPushesBothApartAndFreezesTime()
    {
        Run("click play");
        float launch = Launch(600);
        for (int i = 0; i < 600 && Time.timeScale > 0; i++) Run("wait 1");
        // Slowed by drag alone, it would still have nearly half its speed
        Assert.True(Palet.velocity.z < launch / 3 && Get<Rigidbody>("Target").velocity.z > 0);
        Assert.True(Printed("Impact") && GameObject.Find("SparkBlue(Clone)"));
        // A freeze of 0.1 s is 6 frames of 1/60 s, well inside these 10.
        Run("wait 10");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DoubleTapInFlightJumps()
    {
        Run("click play", "wait 30", "release", "release", "wait 1");
        Launch(860);
        // Each tap takes two frames; 31 frames between these taps is too long for a double tap,
        // while the next tap follows at once.
        Run("touch 540 960", "release", "wait 31", "touch 540 960", "release");
        Assert.False(Printed("Jump"));
        Run("touch 540 960", "release");
        Assert.True(Palet.velocity.y > 0 && Printed("Jump"));
    }

    [Fact]
    public void FourPaletEntriesBreakTheIce()
    {
        Run("click play");
        GameObject ice = GameObject.Find("Ice");
        Get<Transform>("Target").position = ice.transform.position;
        for (int i = 0; i < 4; i++)
        {
            Assert.True(ice.activeSelf);
            Launch(600);
            Run("wait 2000");
        }
        Assert.False(ice.activeSelf || ice.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void MovingPaletNearTheObstacleSlowsTime()
    {
        Run("click play");
        Launch(300);
        for (int i = 0; i < 600 && Palet.position.z < 5; i++) Run("wait 1");
        Assert.True(Time.timeScale < 1);
        Run("wait 2120");
        Assert.True(Palet.position.z > 5 && Time.timeScale == 1);
    }

    [Fact]
    public void TurnPassesWhenThePaletRests()
    {
        Run("click play");
        Launch(600);
        Run("wait 2000");
        Assert.True(PaletManager.Instance.GetPlayerTurn() == 2 && Get<PlayerControllerSlingshot>("Palet").enabled);
        Run("touch 540 960");
        // Player 2's charge effect, where the first launch spawned ChargeBlue.
        Assert.NotNull(GameObject.Find("ChargeRed(Clone)"));
    }
}
