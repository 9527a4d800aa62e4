/*
 * Plays levels through Program's Main or Build and checks both the printed output and the state
 * left in Program's static fields. Capture swaps Console output for a StringWriter, so the stubs'
 * printed sounds, animations and analytics become text to match. Play passes the level and animal
 * as strings, as command-line arguments would be. The stubs keep every GameObject, every coroutine
 * and the clock in static state, so each test builds on top of whatever earlier tests left.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Program;

public class GameTests
{
    /// <summary>
    /// Redirects Console to a fresh writer and never restores it.
    /// </summary>
    static string Capture(Action act)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        act();
        return output.ToString();
    }

    /// <summary>
    /// Main rebuilds the scene into Program's static fields, so assertions after Play read the
    /// state it left.
    /// </summary>
    static string Play(string level, string animal) => Capture(() => Main(new[] { level, animal }));

    [Fact]
    public void BedLevelOneShowsTheCagedAnimalAndCompletes()
    {
        Assert.Contains("shown: RoomCage, CagedAnimal0, Soap, LevelComplete\nplayer at (0.00, 0.00, 0.00), hand IK False", Play("1", "0"));
        Assert.False(gm.Joystick.activeSelf || gm.cageInHand.activeSelf);
    }

    [Fact]
    public void BedLevelsThreeAndSevenMoveThePlayerAndOnlyAnimalZeroEats()
    {
        var three = Play("3", "0");
        Assert.Contains("animation start & End Eating on Animal0", three);
        Assert.Contains("player at (30.00, 0.00, 0.00)", three);
        var seven = Play("7", "1");
        Assert.DoesNotContain("Eating", seven);
        Assert.Contains("player at (70.00, 0.00, 0.00)", seven);
    }

    [Fact]
    public void BathPlaysEachButtonInTurnThenTheSuccess()
    {
        var output = Play("5", "2");
        Assert.Matches("Wash0.*\n.*Wash1.*\n.*Wash2.*\n.*controller Success on MainCam", output);
        // Buttons and soap hidden at the end.
        Assert.Contains("shown: BedRoomCube, LevelComplete\nplayer at (31.00, 0.00, 0.00), hand IK True\nsecond camera at (50.00, 0.00, 0.00)", output);
        // Vector3 is a struct without its own Equals, so this compares x, y and z field by field.
        Assert.Equal(bath.SuccessPosition.transform.position, bath.bathAniml[2].transform.position);
    }

    [Fact]
    public void DropSoundPlaysAtTheCupOnlyAfterTheWarmUp()
    {
        // Main collides the cup once within its warm-up and once after it.
        Assert.Single(Regex.Matches(Play("1", "0"), @"sound Drop\d at \(5\.00"));
    }

    [Fact]
    public void LevelCompleteLogsLevelUp()
    {
        Build(3, 0);
        // Passing the method group makes levelcomplete the captured action.
        Assert.Contains("analytics level_up level=3", Capture(gm.levelcomplete));
    }

    [Fact]
    public void UntaggedEntrantStartsNeitherBedNorBathButHidesTheBathAnimalsAndSoap()
    {
        Build(1, 0);
        bed.gameObject.SendMessage("OnTriggerEnter", ball);
        bath.gameObject.SendMessage("OnTriggerEnter", ball);
        // Two seconds give any coroutine started by the two entries time to run before the checks.
        Run(2);
        Assert.False(bed.roomCage.activeSelf || gm.screenfade.activeSelf || bath.Bath);
        Assert.DoesNotContain(bath.bathAniml.Append(bath.Soap), g => g.activeSelf);
    }

    [Fact]
    public void SoapIsShownDuringTheBath()
    {
        Build(5, 0);
        bath.gameObject.SendMessage("OnTriggerEnter", dog);
        Run(0.6f);
        bath.TakeBath();
        Run(0.6f);
        Assert.True(bath.Soap.activeSelf);
    }
}
