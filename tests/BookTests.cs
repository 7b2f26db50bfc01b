/*
 * Drives the book, step-menu and back-navigation scenes through Play.Run and checks the lines it
 * returns. Each test names a start scene and a command script (waits, flips, clicks, key presses,
 * show requests), sometimes after a delegate that sets fields such as i_isStep. Results are read
 * by fixed position or through Play.Line and Play.Lines, which pick lines by their leading text.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>Jobs 7, 8 and 17: the book picks the fish, the step menu opens steps in order, Escape goes back.</summary>
public class BookTests
{
    /// <summary>
    /// With two flips, Right_Btn gives Fish :5 and loads Scene8, the only row not going to Scene2,
    /// so the last assert expects the Unity ad for it and the AdMob line for every other row.
    /// </summary>
    [Theory]
    [InlineData(0, "Right_Btn", "Fish :2", "scene Scene2")]
    [InlineData(1, "Left_Btn", "Fish :6", "scene Scene2")]
    [InlineData(1, "Right_Btn", "Fish :3", "scene Scene2")]
    [InlineData(2, "Left_Btn", "Fish :1", "scene Scene2")]
    [InlineData(2, "Right_Btn", "Fish :5", "scene Scene8")]
    [InlineData(3, "Left_Btn", "Fish :4", "scene Scene2")]
    public void EachSpreadsButtonsPickTheirFishAndLoadTheKitchen(int flips, string button, string fish, string scene)
    {
        List<string> commands = new List<string> { "wait 0.1" };
        for (int i = 0; i < flips; i++) commands.Add("flip");
        commands.Add("click " + button);
        commands.Add("wait 0.1");
        string[] lines = Play.Run("Example_1_Basic Book", commands.ToArray());
        // These asserts read fixed positions: the fish printed on the click, the loaded scene,
        // then the fish printed again there; an added or dropped line before them shifts every
        // index.
        Assert.Equal(fish, lines[1]);
        Assert.Equal(scene, lines[4]);
        Assert.Equal(fish, lines[5]);
        Assert.Contains(scene == "scene Scene8" ? "Unity ad shown" : "AdMob interstitial not loaded, none shown", lines);
    }

    [Fact]
    public void LeftOnTheFirstSpreadLoadsTheKitchenWithTheFishLeftAsItWas()
    {
        // Compared whole and in order: -1 stands where the other rows print the fish, and the
        // kitchen then prints Fish :0.
        string[] lines = Play.Run("Example_1_Basic Book", "wait 0.1", "click Left_Btn", "wait 0.1");
        Assert.Equal(new[] { "scene Example_1_Basic Book", "-1", "AdMob interstitial not loaded, none shown", "scene Scene2", "Fish :0" }, lines);
    }

    [Fact]
    public void StepMenuOpensOnlyTheReachedStepsAndAnOpenStepLoadsItsScene()
    {
        string[] lines = Play.Run("Scene2", "wait 3", "show Egg", "show Step_1", "show Mix", "show Step_2", "show Step_3",
            "click Step_2", "click Step_3", "wait 0.5", "click Step_1", "wait 0.1");
        Assert.Contains("alpha 1.00", Play.Line(lines, "Egg:"));
        Assert.Contains("button True", Play.Line(lines, "Step_1:"));
        Assert.Contains("alpha 0.50", Play.Line(lines, "Mix:"));
        Assert.Contains("button False", Play.Line(lines, "Step_2:"));
        Assert.Contains("button False", Play.Line(lines, "Step_3:"));
        Assert.Equal(new[] { "scene Scene2", "scene Scene3" }, Play.Lines(lines, "scene").ToArray());
    }

    [Theory]
    [InlineData(2, "Step_2", "scene Scene5")]
    [InlineData(3, "Step_3", "scene Scene7")]
    public void ALaterStepOpensItsOwnAndTheEarlierSteps(int step, string button, string scene)
    {
        // Step 3 brings Fry to full alpha and loads Scene7; step 2 leaves Fry at 0.50 and loads
        // Scene5, with the scene line second to last.
        string[] lines = Play.Run(g => g.i_isStep = step, "Scene2", "wait 3", "show Mix", "show Fry", "click " + button, "wait 0.1");
        Assert.Contains("alpha 1.00", Play.Line(lines, "Mix:"));
        Assert.Contains(step == 3 ? "alpha 1.00" : "alpha 0.50", Play.Line(lines, "Fry:"));
        Assert.Equal(scene, lines[lines.Length - 2]);
    }

    [Theory]
    [InlineData("Scene1", "MainMenu")]
    [InlineData("Example_1_Basic Book", "MainMenu")]
    [InlineData("Scene2", "Example_1_Basic Book")]
    [InlineData("Scene3", "Scene2")]
    [InlineData("Scene4", "Scene2")]
    [InlineData("Scene5", "Scene2")]
    [InlineData("Scene6", "Scene2")]
    [InlineData("Scene7", "Scene2")]
    [InlineData("Scene8", "Example_1_Basic Book")]
    public void EscapeHeldGoesBackOneStep(string scene, string back)
    {
        // Three Escape presses still give only one scene change, and no error line.
        string[] lines = Play.Run(scene, "wait 0.1", "key Escape", "key Escape", "key Escape", "wait 0.5", "show Play_Btn");
        Assert.Equal(new[] { "scene " + scene, "scene " + back }, Play.Lines(lines, "scene").ToArray());
        Assert.Empty(Play.Lines(lines, "error"));
        Assert.Contains("button True", Play.Line(lines, "Play_Btn:"));
    }
}
