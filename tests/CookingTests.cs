/*
 * Plays the frying scene, Scene7, and the grilling scene, Scene8, through Play.Run and checks what
 * show commands print, such as positions, alpha, playing and button states and parents, plus scene
 * changes, ad lines and flags read afterwards. The Fry and Fire arrays take each scene up to where
 * tool work starts, and Grill builds one picker trip for the table piece at a given x. The calls
 * pass these arrays in between single commands. Later tests start from the same scripts and break
 * one rule each.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Jobs 13 and 14: frying and grilling.</summary>
public class CookingTests
{
    /// <summary>The tray set in place tips the pieces into the fryer; the ladle has come in at the end.</summary>
    static readonly string[] Fry = { "wait 1.2", "press Tray_1", "move 1 1", "release", "show Tray_1", "wait 8.5" };

    /// <summary>
    /// With i_isFish set to 4 the fried pieces are the R_F_4 objects. Tray_1 starts at (-2.71,
    /// -1.31) and after Fry sits at (0.33, 1.88), scaled 0.78 and turned -30 degrees; the ladle,
    /// from (-2.45, 0.45), then carries the pieces onto the tray.
    /// </summary>
    [Fact]
    public void FryingInTimeLiftsTheFriedFoodOntoTheTrayAndNextServesIt()
    {
        string[] lines = Play.Run(g => g.i_isFish = 4, "Scene7", "wait 1.1", "show Tray_1", "show Hand_1", Fry,
            "show F_P1", "show R_F_4 (2)", "show Laddle", "press Laddle", "move 1.5 0", "show H_Bar_Nugt", "wait 1", "show H_Bar_Nugt",
            "show R_F_4 (3)", "move -2.6 -1.3", "show R_F_4 (1)", "show GoodJob", "show Frying_S", "show Oven_S", "release",
            "wait 0.5", "show Next_Btn", "click Next_Btn", "wait 0.9", "show Next_Btn", "wait 0.2");
        Assert.Contains("pos (-2.71, -1.31)", Play.Lines(lines, "Tray_1:")[0]);
        Assert.Contains("pos (-3.68, -1.12)", Play.Line(lines, "Hand_1:"));
        Assert.Contains("pos (0.33, 1.88) scale (0.78, 0.78) rot -30.0", Play.Lines(lines, "Tray_1:")[1]);
        Assert.Contains("0.00 playing False button True parent Fry_Base", Play.Line(lines, "F_P1:"));
        Assert.Contains("alpha 1.0", Play.Line(lines, "R_F_4 (2):"));
        Assert.Contains("pos (-2.45, 0.45)", Play.Line(lines, "Laddle:"));
        // Two H_Bar_Nugt lines taken a second apart while the ladle is held must be identical.
        Assert.Equal(Play.Lines(lines, "H_Bar_Nugt:")[0], Play.Lines(lines, "H_Bar_Nugt:")[1]);
        Assert.Contains("parent Laddle", Play.Line(lines, "R_F_4 (3):"));
        Assert.Contains("scale (2.00, 2.00) rot 0.0 sprite - alpha 1.00 playing False button True parent Tray_1", Play.Line(lines, "R_F_4 (1):"));
        Assert.Contains("playing True", Play.Line(lines, "GoodJob:"));
        Assert.Contains("playing False", Play.Line(lines, "Frying_S:"));
        Assert.Contains("playing False", Play.Line(lines, "Oven_S:"));
        Assert.Contains("pos (4.00, 2.37)", Play.Lines(lines, "Next_Btn:")[0]);
        // The ad line comes before the Next_Btn line printed 0.9 s after the click, and Scene9
        // with its fish line after it, so the load falls between 0.9 and 1.1 s.
        Assert.Equal(new[] { "Unity ad shown", Play.Lines(lines, "Next_Btn:")[1], "scene Scene9", "Fish :4" }, lines[^4..]);
    }

    [Fact]
    public void TooLateTheFoodBurnsTheLadleNoLongerDragsAndRetryStartsAnew()
    {
        // Seven seconds past Fry the food is burnt: R_F_5 turns black, Oh_No_S and the smoke play,
        // Retry_Btn comes to (0, 0), and the ladle drag moves neither ladle nor piece.
        string[] lines = Play.Run("Scene7", Fry, "wait 7", "show Oh_No_S", "show SmokeParticle_2", "show Retry_Btn",
            "press Laddle", "move 1.5 0", "show Laddle", "show R_F_5", "move -2.6 -1.3", "release", "wait 1", "show Next_Btn");
        Assert.Contains("playing True", Play.Line(lines, "Oh_No_S:"));
        Assert.Equal(new Color(0, 0, 0, 1), Play.Sprite("R_F_5").color);
        Assert.Contains("playing True", Play.Line(lines, "SmokeParticle_2:"));
        Assert.Contains("pos (0.00, 0.00)", Play.Line(lines, "Retry_Btn:"));
        Assert.Contains("pos (-2.45, 0.45)", Play.Line(lines, "Laddle:"));
        Assert.Contains("parent -", Play.Line(lines, "R_F_5:"));
        Assert.Contains("pos (0.00, 8.00)", Play.Line(lines, "Next_Btn:"));
        Assert.True(Cursor.visible);

        // A fresh run clicks Retry: Scene7 loads again with Tray_1 at its start, unscaled and
        // unrotated, and b_isFry_Done stays false.
        lines = Play.Run("Scene7", Fry, "wait 7", "click Retry_Btn", "wait 0.6", "wait 1", "show Tray_1");
        Assert.Equal(new[] { "scene Scene7", "scene Scene7" }, Play.Lines(lines, "scene").ToArray());
        Assert.Contains("pos (-2.71, -1.31) scale (1.00, 1.00) rot 0.0", Play.Lines(lines, "Tray_1:")[1]);
        Assert.False(GameManager.Instance.b_isFry_Done);
    }

    [Fact]
    public void FryingLeftUnderWayDoesNotGoOnInTheNextVisit()
    {
        // A preset b_isFrying still leaves F_P1 at full alpha half a second in.
        string[] lines = Play.Run(g => g.b_isFrying = true, "Scene7", "wait 0.5", "show F_P1");
        Assert.Contains("alpha 1.00", Play.Line(lines, "F_P1:"));
    }

    [Fact]
    public void TheFriedFoodIsLiftedOnlyOnce()
    {
        // Once R_F_1 is on Tray_1, further ladle moves do not take it off again.
        string[] lines = Play.Run(g => g.i_isFish = 1, "Scene7", Fry, "press Laddle", "move 1.5 0", "move -2.6 -1.3",
            "move 1.5 0", "show R_F_1", "release");
        Assert.Contains("parent Tray_1", Play.Line(lines, "R_F_1:"));
    }

    /// <summary>The charcoal dropped on the grill; by the end the trays, picker and pieces have come in.</summary>
    static readonly string[] Fire = { "wait 1.1", "press Charcol", "move -0.5 -1.3", "release", "show Charcol", "wait 4" };

    /// <summary>The picker takes the piece at x, cooks it over the grill and sets it on the tray.</summary>
    static string[] Grill(float x)
    {
        // FormattableString.Invariant keeps -3.6f written as -3.6 under a culture with a decimal
        // comma. The 3.4 s wait over the grill matters: with only 0.5 s the piece stays on the
        // picker.
        return new[] { "press Picker", FormattableString.Invariant($"move {x} -1.17"), "move 0 1.5", "wait 3.4", "move 3 0.1", "release" };
    }

    [Fact]
    public void GrillingFiresTheCharcoalThenThePickerCooksTheFourPiecesInTurn()
    {
        // The first piece, at x = -4.8, is done by hand with shows along the way; Grill then takes
        // -3.6, -2.4 and -1.2 in turn, the order the out-of-turn test enforces.
        string[] lines = Play.Run("Scene8", "wait 1.1", "show Hand_1", Fire, "show Fire_S", "show Charcol_Fired",
            "show Gril (1)", "show SmokeParticle", "show Picker", "show Table (1)", "press Picker", "move -4.8 -1.17", "show F_P1",
            "move 0 1.5", "wait 1", "show Gril_F_S", "wait 2.4", "show TaskParticle", "move 3 0.1", "release", "show F_P1",
            Grill(-3.6f), Grill(-2.4f), Grill(-1.2f), "show F_P4", "wait 0.8", "show GoodJob", "show Next_Btn", "click Next_Btn", "wait 1.1");
        Assert.Contains("pos (-4.22, -1.12)", Play.Line(lines, "Hand_1:"));
        Assert.Contains("pos (0.00, -1.46)", Play.Line(lines, "Charcol:"));
        Assert.Contains("playing True", Play.Line(lines, "Fire_S:"));
        Assert.Contains("alpha 1.00", Play.Line(lines, "Charcol_Fired:"));
        Assert.Contains("alpha 1.00", Play.Line(lines, "Gril (1):"));
        Assert.Contains("playing True", Play.Line(lines, "SmokeParticle:"));
        Assert.Contains("pos (-2.00, 2.21)", Play.Line(lines, "Picker:"));
        Assert.Contains("pos (-3.00, -1.17)", Play.Line(lines, "Table (1):"));
        Assert.Contains("parent P_Collider_Obj", Play.Lines(lines, "F_P1:")[0]);
        Assert.Contains("playing True", Play.Line(lines, "Gril_F_S:"));
        Assert.Contains("playing True", Play.Line(lines, "TaskParticle:"));
        Assert.Contains("parent Tray_1", Play.Lines(lines, "F_P1:")[1]);
        Assert.Contains("parent Tray_1", Play.Line(lines, "F_P4:"));
        // The expected grill count line begins with a space, as printed.
        Assert.Contains(" F_G :5", lines);
        Assert.Contains("playing True", Play.Line(lines, "GoodJob:"));
        Assert.Contains("pos (4.00, 2.50)", Play.Line(lines, "Next_Btn:"));
        Assert.Equal(new[] { "scene Scene8", "scene Scene9" }, Play.Lines(lines, "scene").ToArray());

        // Fire alone leaves the cursor visible.
        Play.Run("Scene8", Fire);
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void APieceOutOfTurnIsLeftOnTheTable()
    {
        // After the first piece, taking the third out of turn gives only F_G :2, and F_P3 stays on
        // Table (1).
        string[] lines = Play.Run("Scene8", Fire, Grill(-4.8f), "press Picker", "move -2.4 -1.17", "show F_P3", "release");
        Assert.Contains(" F_G :2", lines);
        Assert.Contains("parent Table (1)", Play.Line(lines, "F_P3:"));
    }

    [Fact]
    public void PiecesLeftReadyByAnEarlierVisitAreNotSetOnTheTray()
    {
        // The chained assignment sets all four ready flags; with nothing cooked this visit, F_P4
        // stays on Table (1) and no F_G line is printed.
        string[] lines = Play.Run(g => g.b_isF_G_11 = g.b_isF_G_22 = g.b_isF_G_33 = g.b_isF_G_44 = true, "Scene8", Fire,
            "press Picker", "move 3 0.1", "show F_P4", "release");
        Assert.Contains("parent Table (1)", Play.Line(lines, "F_P4:"));
        Assert.Empty(Play.Lines(lines, " F_G"));
    }

    [Fact]
    public void AnUncookedPieceIsNotSetOnTheTray()
    {
        // Taken straight from the table to the tray, F_P1 stays under P_Collider_Obj.
        string[] lines = Play.Run("Scene8", Fire, "press Picker", "move -4.8 -1.17", "move 3 0.1", "wait 0.5", "show F_P1", "release");
        Assert.Contains("parent P_Collider_Obj", Play.Line(lines, "F_P1:"));
        Assert.Empty(Play.Lines(lines, " F_G"));
    }
}
