/*
 * Checks the startup path and the host itself: the splash reaching the menu, one-line reports for
 * bad commands or objects, and when interstitial ads appear.
 */
using System.Text.RegularExpressions;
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

    [Fact]
    public void UnknownCommandsAndObjectsSayOneLineAndTheRunGoesOn()
    {
        // Each bad command, object or collider prints one line and the later commands still run,
        // so place and where report the new pose.
        var game = Game.Level("fly", "where nobody", "enter bus bus", "place bus 1 2 3 90", "where bus");
        Assert.EndsWith("unknown command: fly\nunknown object: nobody\nbus has no collider\nbus at (1, 2, 3) turned (0, 90, 0)\n", game.Output);
    }

    [Fact]
    public void InterstitialShowsOncePerMenuLoadAndBeforeQuitting()
    {
        const string shown = "interstitial ca-app-pub-0000000000000000/0000000000 shown";
        // One interstitial shows per menu load. Back shows one more right away, and the quit line
        // follows about 2 s later.
        var game = Game.Menu("wait 1");
        Assert.Single(Regex.Matches(game.Output, shown));
        game.Run("load main_menu", "wait 1");
        Assert.Equal(2, Regex.Matches(game.Output, shown).Count);
        game.Run("back", "wait 0.1");
        Assert.EndsWith(shown + "\n", game.Output);
        game.Run("wait 2");
        Assert.EndsWith(shown + "\nquit\n", game.Output);
    }
}
