/*
 * Checks the splash, title, bus selection, route selection and level-selection screens by tapping,
 * dragging and pressing back at coordinates on the default 1280×800 screen. It then reads the draw
 * list, the log, saved prefs and main_menu's fields. Game.Menu waits past the splash, and tests
 * that set prefs reload main_menu so the menu reads them on a fresh start. One test keeps a prefs
 * file across two Games to show that a setting survives a restart.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    static main_menu Menu => Game.Get<main_menu>("menu");
    /// <summary>
    /// Matches by prefix, since each draw entry carries its position and size after the name.
    /// </summary>
    static bool Drawn(string start) => Game.Draws.Any(d => d.StartsWith(start));

    [Fact]
    public void SplashSetsTheScreenAndTurnsTheSpinnerBelowTheMiddle()
    {
        // The splash sets landscape and no sleep timeout, plays the movie, then draws the
        // full-screen loading picture before the spinner.
        var game = new Game("wait 0.01");
        Assert.Equal(ScreenOrientation.Landscape, Screen.orientation);
        Assert.Equal(-1, Screen.sleepTimeout);
        Assert.Contains("movie splash_with_sound.mp4", game.Output);
        Assert.Equal("texture loading_tex at 0,0 size 1280x800", Game.Draws[0]);
        // The 70-pixel rect at (605, 470) turned 5 degrees about its centre (640, 505).
        Assert.Equal("texture loadingTexture at 608.18,467.08 size 70x70 turned 5", Game.Draws[1]);
        // The spinner gains 5 more degrees with the next wait, and main_menu has loaded by 0.07 s.
        game.Run("wait 0.01");
        Assert.EndsWith("turned 10", Game.Draws[1]);
        game.Run("wait 0.05");
        Assert.Contains("level main_menu loaded", game.Output);
    }

    [Fact]
    public void TitleScreenButtonsClickAndOpenTheirScreens()
    {
        var game = Game.Menu();
        // Only the first two words of each draw are compared, which fixes the drawing order of
        // textures and buttons, including the music button's focused look.
        Assert.Equal(new[] { "texture bg", "texture titalTexture", "button info", "button play", "button morefun", "button info", "button music(music_focused)" },
            Game.Draws.Select(d => string.Join(" ", d.Split(' ').Take(2))));
        // Take empties the log so the next assertion sees only what this tap prints.
        game.Take();
        // This button plays the click and then opens a store search page.
        game.Run("tap 235 655");
        Assert.Equal("sound click on camera\nurl https://play.google.com/store/search?q=torsarex%203d\n", game.Take());
        game.Run("tap 60 60");
        Assert.True(Drawn("texture info_tex"));
        Assert.Contains("sound click on camera", game.Take());
        // Back leaves the info screen, and the second info button at (1210, 730) opens it too.
        game.Run("back", "tap 1210 730");
        Assert.True(Drawn("texture info_tex"));
        // (1055, 305) is the play button, which opens bus selection with a click.
        game.Run("back", "tap 1055 305");
        Assert.True(Menu.bus_selection);
        Assert.Contains("sound click on camera", game.Take());
    }

    [Fact]
    public void MusicButtonMutesAndTheNextStartKeepsItMuted()
    {
        string prefs = Path.GetTempFileName();
        // Tapping music at (470, 650) mutes it, swaps the button's normal look for the active one
        // and logs the change.
        var game = new Game(new[] { "wait 0.1", "tap 470 650", "wait 0.02" }, prefs);
        Assert.True(GameManager.isMusicMute);
        Assert.Same(Menu.music.active, Menu.music.normal);
        Assert.Contains("music muted", game.Output);
        // A new Game resets statics but reads the same file, so music starts muted in its active
        // look. Unmuting restores the focused look and saves Music as no.
        game = new Game(new[] { "wait 0.1" }, prefs);
        Assert.True(GameManager.isMusicMute);
        Assert.Contains("music muted", game.Output);
        Assert.True(Drawn("button music(music_active)"));
        game.Run("tap 470 650", "wait 0.02");
        Assert.False(GameManager.isMusicMute);
        Assert.Same(Menu.music.focused, Menu.music.normal);
        Assert.Contains("music unmuted", game.Output);
        Assert.Contains("Music\tno", File.ReadAllText(prefs));
        File.Delete(prefs);
    }

    [Theory]
    [InlineData(3, "Newbie", false, false)]
    [InlineData(9, "Mature", false, false)]
    [InlineData(10, "Expert", true, false)]
    [InlineData(20, "Master", true, false)]
    [InlineData(21, "Elite", true, true)]
    public void BusSelectionShowsTheRankAndLocksBuses(int missions, string rank, bool bus1Open, bool bus2Open)
    {
        // Ranks follow the mission count (3 Newbie, 9 Mature, 10 Expert, 20 Master, 21 Elite). Bus
        // 1 opens at 10 missions and bus 2 at 21, and a locked bus shows the rank it needs instead
        // of nextBtn.
        var game = Game.Menu($"pref mission_locker {missions}", "pref total_xp 345", "load main_menu", "wait 0.02", "tap 1055 305");
        Assert.Contains("label \"345\" at 110,35 size 150x40", Game.Draws);
        Assert.Contains($"label \"{rank}\" at 390,35 size 150x40", Game.Draws);
        Assert.True(Drawn("button nextBtn"));
        game.Run("tap 1200 400", "wait 0.01");
        Assert.Equal(bus1Open, Drawn("button nextBtn"));
        Assert.Equal(!bus1Open, Game.Draws.Contains("label \"Expert\" at 590,460 size 100x40"));
        game.Run("tap 1200 400", "wait 0.01");
        Assert.Equal(2, main_menu.bus_no);
        // At the last bus the next arrow is no longer drawn.
        Assert.False(Drawn("button next "));
        Assert.Equal(bus2Open, Drawn("button nextBtn"));
        Assert.Equal(!bus2Open, Game.Draws.Contains("label \"Elite\" at 590,460 size 100x40"));
        // Tapping the bus on show: the screen changes in the first frame with no touch.
        game.Run("tap 640 400", "wait 0.02");
        Assert.Equal(bus2Open, Menu.route_selection);
    }

    [Fact]
    public void BusesSlideToTheChosenOneAndHomeGoesBack()
    {
        // Two taps on the right arrow choose bus 2. After 2 s car3 is centred at x 0.6 with car1
        // 58 to its left; the left arrow at (66, 391) steps back to bus 1, and (1210, 70) returns
        // to the title.
        var game = Game.Menu("tap 1055 305", "tap 1200 400", "tap 1200 400", "wait 2");
        Assert.Equal(0.6f, Game.Obj("car3").transform.position.x, 2);
        Assert.Equal(-57.4f, Game.Obj("car1").transform.position.x, 2);
        game.Run("tap 66 391", "wait 2");
        Assert.Equal(1, main_menu.bus_no);
        Assert.Equal(0.6f, Game.Obj("car2").transform.position.x, 2);
        game.Run("tap 1210 70", "wait 0.01");
        Assert.False(Menu.bus_selection);
        Assert.True(Drawn("texture bg"));
    }

    [Fact]
    public void RouteSelectionScrollsAndLoadsAnOpenRoute()
    {
        // With two missions done, the box at x 480 is open and the one at 880 shows a lock. A
        // 100-pixel left drag scrolls by 400, which moves the open box to x 80.
        var game = Game.Menu("pref mission_locker 2", "load main_menu", "wait 0.02", "tap 1055 305", "tap 1135 735");
        Assert.True(Drawn("button level_box at 480,230"));
        Assert.Contains("texture lock_tex1 at 880,230 size 340x300", Game.Draws);
        game.Run("drag 1000 400 -100 0");
        Assert.Equal(400, main_menu.scrolpos.x, 3);
        Assert.True(Drawn("button level_box at 80,230"));
        // After the scroll, x 500 falls on the locked box and level_no stays 0. x 250 hits the
        // open box: it clicks, logs that hide_ads had no receiver, sets level 2 and shows the
        // loading screen and spinner before the level loads.
        game.Run("tap 500 400");
        Assert.Equal(0, main_menu.level_no);
        game.Take();
        game.Run("tap 250 400");
        Assert.Equal("sound click on camera\nSendMessage hide_ads has no receiver!\n", game.Take());
        Assert.Equal(2, main_menu.level_no);
        Assert.Equal("texture loading_tex at 0,0 size 1280x800", Game.Draws.Last());
        game.Run("wait 0.01");
        Assert.Equal("texture loadingTexture at 608.18,467.08 size 70x70 turned 5", Game.Draws.Last());
        Assert.Equal("level 2 loaded\n", game.Take());
    }

    [Theory]
    [InlineData(17, "17")]
    [InlineData(18, "3")]
    [InlineData(19, "2")]
    [InlineData(20, "1")]
    public void TimerRoutesSaveTheirNumberAndLoadTheirLevel(int route, string level)
    {
        // Drags scroll four times their length, so the two drags give 4 × 1200 + 4 × rest = 400 ×
        // (route − 1); for route 17, rest is 400 and the scroll 6400. The tap at x 250 then picks
        // that route, which saves its number as TimerLevel and loads level 17, 3, 2 or 1.
        int rest = (400 * (route - 1) - 4800) / 4;
        var game = Game.Menu("pref mission_locker 20", "load main_menu", "wait 0.02", "tap 1055 305", "tap 1135 735",
            "drag 1250 400 -1200 0", $"drag 1250 400 {-rest} 0", "tap 250 400", "wait 0.02");
        Assert.Equal(route.ToString(), PlayerPrefs.GetString("TimerLevel"));
        Assert.Equal(int.Parse(level), main_menu.level_no);
        Assert.Contains($"level {level} loaded", game.Output);
    }

    [Fact]
    public void BackKeyStepsOutAndQuitsFromTheTitle()
    {
        // Back steps from bus selection to the title, from route selection to bus selection, and
        // from info to the title.
        var game = Game.Menu("tap 1055 305", "back");
        Assert.False(Menu.bus_selection);
        game.Run("tap 1055 305", "tap 1135 735", "back");
        Assert.True(Menu.bus_selection);
        Assert.False(Menu.route_selection);
        game.Run("back", "tap 60 60", "back");
        Assert.True(Drawn("texture bg"));
        // Back on the title quits between 1.9 and 2.1 s later and sets QuitRequested.
        game.Run("back", "wait 1.9");
        Assert.DoesNotContain("quit", game.Output);
        game.Run("wait 0.2");
        Assert.EndsWith("quit\n", game.Output);
        Assert.True(Engine.QuitRequested);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    public void LevelSelectionButtonsLoadTheirBuildIndex(int index)
    {
        // Level-selection buttons sit 60 pixels apart from y 75, so index 3 is tapped at (60, 195)
        // and loads build index 3.
        var game = new Game("load level_selection", "wait 0.02", $"tap 60 {75 + 60 * (index - 1)}", "wait 0.02");
        Assert.Contains($"level {index} loaded", game.Output);
    }

    [Fact]
    public void PlayFXPlaysItsClipsOnTheMainCamera()
    {
        var game = Game.Menu();
        game.Take();
        // SendMessage reaches the play-FX handlers on the main camera; only Crash's line carries
        // the 0.3.
        Camera.main.SendMessage("Click");
        Camera.main.SendMessage("Buy");
        Camera.main.SendMessage("Crash");
        Assert.Equal("sound click on camera\nsound buy on camera\nsound crash on camera at 0.3\n", game.Take());
    }
}
