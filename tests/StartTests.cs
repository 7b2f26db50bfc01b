/*
 * Checks the main menu start: Play_Btn rests at (0, 1) after six seconds, and its click loads
 * Scene1 only after the 0.9-second show, within 1.1 seconds.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void MainMenuBringsPlayInAndPlayLoadsSceneOneASecondLater()
    {
        string[] lines = Play.Run("MainMenu", "wait 6", "show Play_Btn", "click Play_Btn", "wait 0.9", "show Play_Btn", "wait 0.2");
        Assert.Equal("scene MainMenu", lines[0]);
        Assert.StartsWith("Play_Btn: pos (0.00, 1.00)", lines[1]);
        Assert.StartsWith("Play_Btn:", lines[2]);
        Assert.Equal("scene Scene1", lines[3]);
    }
}
