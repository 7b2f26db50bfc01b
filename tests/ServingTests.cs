/*
 * Plays the serving scene from typed commands and checks the dish, the picked sauce and drink, the
 * finale, the end buttons and Scene10's log. Serve is a shared prefix that picks one sauce and one
 * drink and presses Next, leaving the end buttons in place. Later tests can therefore start
 * straight at the finale.
 */
using Xunit;

/// <summary>Jobs 15 and 16: serving with its finale, and Scene10.</summary>
public class ServingTests
{
    /// <summary>A sauce and a drink picked, then Next: the finale's buttons have come in at the end.</summary>
    static readonly string[] Serve = { "wait 2", "click Kechup_1", "click Drink_1", "wait 1.1", "click Next_Btn", "wait 3.1" };

    [Fact]
    public void ServingShowsTheFishTakesTheSauceAndDrinkThenTheFinale()
    {
        // Setting i_isFish to 2 before the run makes F_P1 show the Fish_2 sprite. The picked item
        // moves near the Container, while the unpicked ones are sent to x 10 or -10.
        string[] lines = Play.Run(g => g.i_isFish = 2, "Scene9", "wait 0.1", "show F_P1", "wait 2", "show Container",
            "click Kechup_3", "wait 1", "show Kechup_3", "show Kechup_1", "show YeahKids", "show Next_Btn", "click Drink_2", "wait 1",
            "show Drink_2", "show Drink_3", "click Next_Btn", "wait 0.1", "show TaskParticle", "show GoodJob", "wait 0.5", "show Canvas",
            "wait 2.5", "show Next_Btn", "show Home_Btn", "show RePlay_Btn", "show Rate_Btn");
        Assert.Contains("pos (-0.01, 0.06) scale (1.00, 1.00) rot 0.0 sprite Fish_2 alpha 1.00", Play.Line(lines, "F_P1:"));
        Assert.Contains("pos (3.56, -0.01)", Play.Line(lines, "Container:"));
        Assert.Contains("pos (3.74, -1.17)", Play.Line(lines, "Kechup_3:"));
        Assert.Contains("pos (10.00, -1.40)", Play.Line(lines, "Kechup_1:"));
        Assert.Contains("playing True", Play.Line(lines, "YeahKids:"));
        // Next_Btn is already in place after only the sauce pick. After the finale it is shown
        // again, moved to x 14.
        Assert.Contains("pos (3.58, 0.81)", Play.Lines(lines, "Next_Btn:")[0]);
        Assert.Contains("pos (-3.43, -0.36)", Play.Line(lines, "Drink_2:"));
        Assert.Contains("pos (-10.00, -1.40)", Play.Line(lines, "Drink_3:"));
        Assert.Contains("Unity ad shown", lines);
        Assert.Contains("playing True", Play.Line(lines, "TaskParticle:"));
        Assert.Contains("playing True", Play.Line(lines, "GoodJob:"));
        Assert.Contains("active False", Play.Line(lines, "Canvas:"));
        Assert.Contains("pos (14.00, 1.00)", Play.Lines(lines, "Next_Btn:")[1]);
        Assert.Contains("pos (-2.00, 2.33)", Play.Line(lines, "Home_Btn:"));
        Assert.Contains("pos (0.00, 2.33)", Play.Line(lines, "RePlay_Btn:"));
        Assert.Contains("pos (2.00, 2.33)", Play.Line(lines, "Rate_Btn:"));
    }

    [Theory]
    [InlineData("Home_Btn", "scene MainMenu")]
    [InlineData("RePlay_Btn", "scene Scene1")]
    [InlineData("Rate_Btn", "url https://play.google.com/store/apps/details?id=")]
    public void EachEndButtonGoesOnASecondLater(string button, string result)
    {
        string[] lines = Play.Run("Scene9", Serve, "click " + button, "wait 0.9", "show " + button, "wait 0.2");
        Assert.StartsWith(button + ":", lines[lines.Length - 2]);
        Assert.StartsWith(result, lines[lines.Length - 1]);
        // A link button leaves only the Scene9 start line, while Home_Btn and RePlay_Btn add a
        // second scene line.
        Assert.Equal(result.StartsWith("url") ? 1 : 2, Play.Lines(lines, "scene").Count);
    }

    [Fact]
    public void EachTapOnTheBackgroundTakesABiteUntilTheDishIsEaten()
    {
        // The tap before Serve leaves the dish whole. Each tap after serving takes 0.25 off alpha,
        // so four taps reach 0.00 and a fifth keeps it there.
        string[] lines = Play.Run("Scene9", "wait 0.1", "click Bg", "show F_P1", Serve, "click Bg", "show F_P1", "show Eat_S",
            "click Bg", "click Bg", "click Bg", "show F_P1", "click Bg", "show F_P1");
        string[] dish = Play.Lines(lines, "F_P1:").ToArray();
        Assert.Contains("alpha 1.00", dish[0]);
        Assert.Contains("alpha 0.75", dish[1]);
        Assert.Contains("playing True", Play.Line(lines, "Eat_S:"));
        Assert.Contains("alpha 0.00", dish[2]);
        Assert.Contains("alpha 0.00", dish[3]);
        // Play.Sprite reads the live object after the run, confirming that the alpha stayed at
        // zero.
        Assert.Equal(0f, Play.Sprite("F_P1").color.a);
    }

    [Fact]
    public void SceneTenLogsTheFish()
    {
        // Scene10 prints nothing besides the scene line and the fish log.
        Assert.Equal(new[] { "scene Scene10", "Fish :6" }, Play.Run("Scene10", "wait 0.1"));
    }
}
