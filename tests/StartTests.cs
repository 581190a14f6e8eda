using Xunit;

public class StartTests
{
    [Fact]
    public void SplashLoadsTheMenu()
    {
        var game = new Game("wait 1");
        Assert.Contains("movie splash_with_sound.mp4", game.Output);
        Assert.Contains("level main_menu loaded", game.Output);
    }
}
