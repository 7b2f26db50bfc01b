/*
 * Plays the egg scene (Scene3), egg dip (Scene4), seasoning (Scene5) and crumb coat (Scene6)
 * through Play.Run and checks printed object states, scene changes and ad lines. Eggs, CoatAll and
 * Season are shared scripts that finish a job, and the longer tests run them between extra show
 * commands. Theory tests preset save flags through the setup delegate to check that flags left by
 * an earlier visit do not stand in for this visit's work. Two tests go past Next into the Scene2
 * step menu to see which step opens.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Jobs 9 to 12: eggs, egg dip, seasoning, crumb coat.</summary>
public class KitchenTests
{
    /// <summary>
    /// Egg1 is cracked alone so its sound and Yolk_1 can be shown, then Egg2 and Egg3; after the
    /// closing six-second wait the tests find the mixer at (3, 0).
    /// </summary>
    static readonly string[] Eggs =
    {
        "wait 1.5", "press Egg1", "move -1.5 0", "release", "wait 0.5", "show Egg1", "show Egg_Break_Sound",
        "wait 2.5", "show Yolk_1", "press Egg2", "move -1.5 0", "release", "press Egg3", "move -1.5 0", "release", "wait 6",
    };

    /// <summary>Each of the four pieces held in the bowl until coated, then set on Tray_2.</summary>
    static List<string> CoatAll()
    {
        List<string> commands = new List<string> { "wait 1.5" };
        // i runs from 1 to 4, one pass per piece from F_P1 to F_P4: held at the bowl for 3.4 s,
        // then released at the tray.
        for (int i = 1; i < 5; i++) commands.AddRange(new[] { "press F_P" + i, "move 0 0.7 0.1", "wait 3.4", "move 2.5 -1.2", "release" });
        return commands;
    }

    [Fact]
    public void EggsCrackInTheBowlThenTheMixerStirsAndNextLoadsTheEggDip()
    {
        // Yolk_Layer goes from about 0.3 alpha a second into stirring to 1.00 after 3.5 s; the
        // released mixer leaves to (8, 0), and Next asks Chartboost for an ad and loads Scene4.
        string[] lines = Play.Run("Scene3", Eggs, "show Mixer", "press Mixer", "move -1.5 0", "wait 1", "show Yolk_Layer",
            "wait 2.5", "release", "wait 1", "show Yolk_Layer", "show Mixer", "show Next_Btn", "click Next_Btn", "wait 1.1");
        Assert.Contains("rot 0.0 sprite - alpha 1.00 playing True", Play.Line(lines, "Egg1:"));
        Assert.Contains("playing True", Play.Line(lines, "Egg_Break_Sound:"));
        Assert.Contains("sprite egg2", Play.Line(lines, "Yolk_1:"));
        Assert.Contains("pos (3.00, 0.00)", Play.Lines(lines, "Mixer:")[0]);
        Assert.Contains("alpha 0.3", Play.Lines(lines, "Yolk_Layer:")[0]);
        Assert.Contains("alpha 1.00", Play.Lines(lines, "Yolk_Layer:")[1]);
        Assert.Contains("pos (8.00, 0.00)", Play.Lines(lines, "Mixer:")[1]);
        Assert.Contains("pos (4.00, 2.50)", Play.Line(lines, "Next_Btn:"));
        Assert.Equal(new[] { "Chartboost ad requested", "scene Scene4", "Fish :6" }, lines[^3..]);
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void AnEggReleasedOutsideTheBowlGoesBackHiddenUntilDraggedAgain()
    {
        // Released away from the bowl, Egg2 returns to (3.40, -0.70) at 30 degrees and alpha 0; a
        // new drag brings it back to alpha 1 at (3, 0).
        string[] lines = Play.Run("Scene3", "wait 1.5", "press Egg2", "move 2 2", "release", "show Egg2", "press Egg2", "move 3 0", "show Egg2");
        Assert.Contains("pos (3.40, -0.70) scale (1.00, 1.00) rot 30.0 sprite - alpha 0.00", Play.Lines(lines, "Egg2:")[0]);
        Assert.Contains("pos (3.00, 0.00) scale (1.00, 1.00) rot 30.0 sprite - alpha 1.00", Play.Lines(lines, "Egg2:")[1]);
    }

    [Fact]
    public void EggDipCoatsTheChosenFishPiecesOntoTheTrayThenNextOpensStepTwo()
    {
        // With i_isFish = 3 the pieces use Fish_C sprites: F_P2 shows Fish_C2, and F_P2 (1) shows
        // Fish_C22 but stays hidden. After Next, the step menu shows Mix at full alpha, and Step_2
        // loads Scene5.
        string[] lines = Play.Run(g => g.i_isFish = 3, "Scene4", "wait 0.1", "show F_P2", "show F_P2 (1)", CoatAll().ToArray(),
            "show F_P4", "show GoodJob", "wait 1", "show Next_Btn", "click Next_Btn", "wait 1.1", "wait 3", "show Mix", "click Step_2", "wait 0.1");
        Assert.Empty(Play.Lines(lines, "error"));
        Assert.Contains("sprite Fish_C2 alpha 1.00", Play.Line(lines, "F_P2:"));
        Assert.Contains("sprite Fish_C22 alpha 0.00", Play.Line(lines, "F_P2 (1):"));
        Assert.Contains("F_P4 Ready", lines);
        Assert.Contains("pos (3.18, -1.01) scale (1.00, 1.00) rot 0.0 sprite Fish_C4 alpha 1.00 playing False button True parent Tray_2", Play.Line(lines, "F_P4:"));
        Assert.Contains("playing True", Play.Line(lines, "GoodJob:"));
        Assert.Contains("pos (4.00, 2.50)", Play.Line(lines, "Next_Btn:"));
        Assert.Contains("AdMob interstitial not loaded, none shown", lines);
        Assert.Contains("alpha 1.00", Play.Line(lines, "Mix:"));
        Assert.Equal(new[] { "scene Scene4", "scene Scene2", "scene Scene5" }, Play.Lines(lines, "scene").ToArray());
        Assert.True(Cursor.visible);
    }

    /// <summary>Even with the ready flag that an earlier, unfinished visit left set.</summary>
    [Theory]
    [InlineData("Scene4")]
    [InlineData("Scene6")]
    public void AnUncoatedPieceIsNotTakenByTheTray(string scene)
    {
        // One second at the bowl instead of CoatAll's 3.4, so even with b_isF_P_1 preset the piece
        // returns to (0, 0) with no parent and no Ready line.
        string[] lines = Play.Run(g => g.b_isF_P_1 = true, scene, "wait 1.5", "press F_P1", "move 0 0.7 0.1", "wait 1", "move 2.5 -1.2", "release", "show F_P1");
        Assert.Contains("pos (0.00, 0.00) scale (1.00, 1.00) rot 0.0", Play.Line(lines, "F_P1:"));
        Assert.Contains("parent -", Play.Line(lines, "F_P1:"));
        Assert.DoesNotContain("F_P1 Ready", lines);
    }

    /// <summary>The flags an earlier, unfinished visit left set do not bring the mixer in.</summary>
    [Theory]
    [InlineData("Scene3")]
    [InlineData("Scene5")]
    public void TheMixerWaitsForThisVisitsWork(string scene)
    {
        // With all four b_isNext flags preset, the mixer is still at (8, 0) two seconds in.
        string[] lines = Play.Run(g => g.b_isNext1 = g.b_isNext2 = g.b_isNext3 = g.b_isNext4 = true, scene, "wait 2", "show Mixer");
        Assert.Contains("pos (8.00, 0.00)", Play.Line(lines, "Mixer:"));
    }

    /// <summary>The four items poured, then the mixer held in its box until Mixing_Layer is full, and released.</summary>
    static List<string> Season()
    {
        // Each of Item_1 to Item_4 is released after move 0 0 and given 5.5 s; the mixer is then
        // held after move 0 -0.9 for 3.5 s and released.
        List<string> commands = new List<string> { "wait 0.5" };
        for (int i = 1; i < 5; i++) commands.AddRange(new[] { "press Item_" + i, "move 0 0", "release", "wait 5.5" });
        commands.AddRange(new[] { "wait 1.5", "press Mixer", "move 0 -0.9", "wait 3.5", "show Mixing_Layer", "release", "wait 1" });
        return commands;
    }

    [Fact]
    public void SeasoningPoursEachItemThenTheMixerStirsAndLeavesAndNextLoadsTheCrumbCoat()
    {
        // Item_1 is first poured by hand to watch it: Red_Particle plays 0.6 s in and has stopped
        // 3 s later, Red_Layer reaches full scale, and Item_1 settles at (-3, -0.09) scaled 0.8.
        string[] lines = Play.Run("Scene5", "wait 0.5", "press Item_1", "move 0 0", "release", "wait 0.6", "show Red_Particle",
            "show Flour_Sound", "wait 3", "show Red_Layer", "show Red_Particle", "wait 2.5", "show Item_1", Season().ToArray(),
            "show Mixer", "show Next_Btn", "show Bowl", "click Next_Btn", "wait 1.1");
        Assert.Contains("playing True", Play.Lines(lines, "Red_Particle:")[0]);
        Assert.Contains("playing False", Play.Lines(lines, "Red_Particle:")[1]);
        Assert.Contains("playing True", Play.Line(lines, "Flour_Sound:"));
        Assert.Contains("scale (1.00, 1.00)", Play.Line(lines, "Red_Layer:"));
        Assert.Contains("pos (-3.00, -0.09) scale (0.80, 0.80) rot 0.0", Play.Line(lines, "Item_1:"));
        Assert.Contains("alpha 1.00", Play.Line(lines, "Mixing_Layer:"));
        // After stirring, the mixer sits at (8, -0.9), Next_Btn at (4, 1.5), and Bowl at (0, -0.5)
        // scaled 1.2; Next then requests a Chartboost ad and loads Scene6.
        Assert.Contains("pos (8.00, -0.90)", Play.Line(lines, "Mixer:"));
        Assert.Contains("pos (4.00, 1.50)", Play.Line(lines, "Next_Btn:"));
        Assert.Contains("pos (0.00, -0.50) scale (1.20, 1.20)", Play.Line(lines, "Bowl:"));
        Assert.Equal(new[] { "Chartboost ad requested", "scene Scene6", "Fish :6" }, lines[^3..]);
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void TheMixerOnceDoneCannotStartTheFinishAgain()
    {
        // Pressing the finished mixer again leaves it in place, and it no longer carries a Drag5
        // component.
        string[] lines = Play.Run("Scene5", Season().ToArray(), "press Mixer", "move 0 -0.9", "wait 0.5", "release", "show Mixer");
        Assert.Contains("pos (8.00, -0.90)", Play.Line(lines, "Mixer:"));
        Assert.Null(Engine.Lookup("Mixer").GetComponent<Drag5>());
    }

    [Fact]
    public void AnItemReleasedOutsideTheBowlGoesBack()
    {
        // Released after move -4 -2, Item_2 goes back to (-1.46, 2.00) at scale 0.7, and
        // Salt_Particle does not play.
        string[] lines = Play.Run("Scene5", "wait 0.5", "press Item_2", "move -4 -2", "release", "wait 0.6", "show Item_2", "show Salt_Particle");
        Assert.Contains("pos (-1.46, 2.00) scale (0.70, 0.70) rot 0.0", Play.Line(lines, "Item_2:"));
        Assert.Contains("playing False", Play.Line(lines, "Salt_Particle:"));
    }

    [Fact]
    public void CrumbCoatCoatsTheChosenFishPiecesThenNextOpensStepThree()
    {
        // With i_isFish = 2 the pieces use Fish_B sprites, F_P2 ends on Tray_2 at (1.97, -1.59),
        // and "well done" plays here where the egg dip plays GoodJob; after Next, Fry is at full
        // alpha and Step_3 loads Scene7.
        string[] lines = Play.Run(g => g.i_isFish = 2, "Scene6", "wait 0.1", "show F_P1", "show F_P1 (1)", CoatAll().ToArray(),
            "show F_P2", "show well done", "wait 1", "show Next_Btn", "click Next_Btn", "wait 1.1", "wait 3", "show Fry", "click Step_3", "wait 0.1");
        Assert.Contains("sprite Fish_B2 alpha 1.00", Play.Line(lines, "F_P1:"));
        Assert.Contains("sprite Fish_B3 alpha 0.00", Play.Line(lines, "F_P1 (1):"));
        Assert.Contains("pos (1.97, -1.59) scale (1.00, 1.00) rot 0.0 sprite Fish_B2 alpha 1.00 playing False button True parent Tray_2", Play.Line(lines, "F_P2:"));
        Assert.Contains("playing True", Play.Line(lines, "well done:"));
        Assert.Contains("pos (4.00, 2.50)", Play.Line(lines, "Next_Btn:"));
        Assert.Contains("AdMob interstitial not loaded, none shown", lines);
        Assert.Contains("alpha 1.00", Play.Line(lines, "Fry:"));
        Assert.Equal(new[] { "scene Scene6", "scene Scene2", "scene Scene7" }, Play.Lines(lines, "scene").ToArray());
        Assert.True(Cursor.visible);
    }
}
