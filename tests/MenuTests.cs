/*
 * Drives the main menu and intro scenes through Play.Run's typed commands and checks the state
 * lines the game prints, each test starting from a fresh game. Play.Line fails unless exactly one
 * line matches, so most objects are shown only once. Play.Lines keeps output order, so its entries
 * line up with successive show commands.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 6: main menu, its buttons, exit dialog, tap effect, ad timer, intro.</summary>
public class MenuTests
{
    [Fact]
    public void MainMenuPlaysMusicBringsInTitleDishesAndPlayThenRocksPlay()
    {
        // Play_Btn is shown three times: at rest after five seconds, half turned at 180 another
        // 2.25 seconds later, then back at 0 two seconds after that.
        string[] lines = Play.Run("MainMenu", "wait 5", "show Bg_Sound", "show Text", "show Dish_1", "show Play_Btn",
            "wait 2.25", "show Play_Btn", "wait 2", "show Play_Btn");
        Assert.Contains("playing True", Play.Line(lines, "Bg_Sound:"));
        Assert.Contains("pos (-2.50, 1.70)", Play.Line(lines, "Text:"));
        Assert.Contains("pos (-4.00, -1.50)", Play.Line(lines, "Dish_1:"));
        List<string> play = Play.Lines(lines, "Play_Btn:");
        Assert.StartsWith("Play_Btn: pos (0.00, 1.00) scale (1.00, 1.00) rot 0.0", play[0]);
        Assert.Contains("rot 180.0", play[1]);
        Assert.Contains("rot 0.0", play[2]);
    }

    [Fact]
    public void MoreOpensTheStorePageASecondLaterAndPolicyThePrivacyPage()
    {
        string[] lines = Play.Run("MainMenu", "click More_Btn", "wait 0.9", "show More_Btn", "wait 0.2", "click Policy_Btn");
        // lines[0] is the scene line. The More_Btn line at 0.9 seconds comes before the store
        // link, which appears only after the further 0.2 seconds, while Policy_Btn prints its link
        // at once.
        Assert.StartsWith("More_Btn:", lines[1]);
        Assert.Equal("url https://play.google.com/store/apps/dev?id=0000000000000000000", lines[2]);
        Assert.Equal("url http://www.studio-placeholder.example/privacy-policy/", lines[3]);
    }

    [Fact]
    public void EscapeOpensTheExitDialogNoClosesItYesQuits()
    {
        string[] lines = Play.Run("MainMenu", "key Escape", "wait 0.5", "show ExitDialog", "show Play_Btn", "show Snow_11",
            "click More_Btn", "wait 1.1", "click No_Btn", "wait 0.5", "show ExitDialog", "show More_Btn",
            "key Escape", "wait 0.5", "click Yes_Btn", "show Play_Btn");
        // The test expects this error line straight after the scene line, ahead of every show
        // output.
        Assert.StartsWith("error Scene with build index -1", lines[1]);
        Assert.Contains("pos (0.00, 0.00)", Play.Lines(lines, "ExitDialog:")[0]);
        Assert.Contains("button False", Play.Line(lines, "Play_Btn:"));
        Assert.Contains("button False", Play.Line(lines, "Snow_11:"));
        // More_Btn was clicked with the dialog open and 1.1 seconds passed, yet no link was
        // printed.
        Assert.Empty(Play.Lines(lines, "url"));
        Assert.Contains("pos (-10.00, 0.00)", Play.Lines(lines, "ExitDialog:")[1]);
        Assert.Contains("button True", Play.Line(lines, "More_Btn:"));
        // Quitting ends the output, so the final show Play_Btn prints nothing, which is why
        // Play.Line finds only one Play_Btn line.
        Assert.Equal("quit", lines[lines.Length - 1]);
    }

    [Fact]
    public void EachPressMovesTheTapEffectThereAndPlaysItInEveryScene()
    {
        string[] lines = Play.Run("MainMenu", "click More_Btn", "show Click_Particale", "show Click_1",
            "wait 6", "click Play_Btn", "wait 7", "click Left_Btn", "show Click_Particale");
        Assert.Contains("pos (4.50, -2.50) scale (1.00, 1.00) rot 0.0 sprite - alpha 1.00 playing True", Play.Lines(lines, "Click_Particale:")[0]);
        Assert.Contains("playing True", Play.Line(lines, "Click_1:"));
        Assert.Contains("scene Example_1_Basic Book", lines);
        // The second tap comes in the book scene after the Play_Btn load, and it moves the same
        // effect to the new spot and plays it again.
        Assert.Contains("pos (-4.00, 0.00) scale (1.00, 1.00) rot 0.0 sprite - alpha 1.00 playing True", Play.Lines(lines, "Click_Particale:")[1]);
    }

    [Fact]
    public void AnInterstitialIsRequestedAfterSixtySecondsAndAgainAfterItIsShown()
    {
        // The first request comes in the 0.2 seconds after 59.9, between two Bg_Sound lines. None
        // follows during 120 more seconds. Once Right_Btn shows the ad, the count restarts, so the
        // second request is the last line.
        string[] lines = Play.Run("MainMenu", "wait 59.9", "show Bg_Sound", "wait 0.2", "wait 120",
            "show Bg_Sound", "click Play_Btn", "wait 7", "click Right_Btn", "wait 59.9", "show Bg_Sound", "wait 0.2");
        List<string> requests = Play.Lines(lines, "AdMob interstitial requested");
        Assert.Equal(2, requests.Count);
        int first = System.Array.IndexOf(lines, requests[0]);
        Assert.StartsWith("Bg_Sound:", lines[first - 1]);
        Assert.StartsWith("Bg_Sound:", lines[first + 1]);
        Assert.Contains("AdMob interstitial shown", lines);
        Assert.StartsWith("Bg_Sound:", lines[lines.Length - 2]);
    }

    [Fact]
    public void TheTimerDoesNotCountWhileAnAdIsReady()
    {
        Play.Run(g => g.isAdReady = true, "MainMenu", "wait 70");
        // With isAdReady set before the run, 70 seconds pass and the timer still reads 60.
        Assert.Equal(60f, GameManager.Instance.TimerObject);
    }

    [Fact]
    public void IntroGrowsTheSixDishesInTurnThenLoadsTheBookWithAChartboostAd()
    {
        // By 2.5 seconds Top_1 is full, Top_2 is partly grown and Top_4 is still at zero. Top_6 is
        // full by 4.5 seconds, and by 5.5 the ad request and the book load are the last two lines.
        string[] lines = Play.Run("Scene1", "wait 2.5", "show Top_1", "show Top_2", "show Top_4", "wait 2", "show Top_6", "wait 1");
        Assert.Contains("scale (1.00, 1.00)", Play.Line(lines, "Top_1:"));
        Assert.DoesNotContain("scale (0.00, 0.00)", Play.Line(lines, "Top_2:"));
        Assert.Contains("scale (0.00, 0.00)", Play.Line(lines, "Top_4:"));
        Assert.Contains("scale (1.00, 1.00)", Play.Line(lines, "Top_6:"));
        Assert.Equal(new[] { "Chartboost ad requested", "scene Example_1_Basic Book" }, lines[^2..]);
    }
}
