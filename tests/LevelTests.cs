/*
 * Checks the level scene and a few scripts it shares with the menu. Each test drives a fresh Game
 * through text commands, then reads scene objects, script fields, the printed log and the draw
 * list. Each Game resets the scripts' static fields, so a static such as main_menu.bus_no or
 * rotate_texture.mover that a test sets lasts only for that test. Tests run without parallelism,
 * which this shared state needs. Waits are in seconds, so the asserts fix when each step of
 * arrival, boarding and drop-off happens, not just that it happens.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Game;

public class LevelTests
{
    /// <summary>
    /// The bus front touches stop 1's front trigger, then the bus back touches its back trigger,
    /// which is the order that counts as an arrival.
    /// </summary>
    static readonly string[] ArriveAtStop1 = { "stay stop1_front bus_front", "stay stop1_back bus_back" };

    static bool Active(string name) => Game.Obj(name).activeSelf;
    /// <summary>
    /// Counts literal matches; Regex.Escape keeps the parentheses in text such as "(Clone) plays
    /// idle" from being read as a regex group.
    /// </summary>
    static int Count(string text, string what) => Regex.Matches(text, Regex.Escape(what)).Count;

    /// <summary>
    /// Compares the length of the difference vector, so the tolerance is a sphere around expected
    /// rather than a per-axis bound; on failure the message shows both vectors.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float within = 0.01f) =>
        Assert.True((expected - actual).magnitude < within, $"expected {expected}, got {actual}");

    [Fact]
    public void FollowCameraStaysBehindTheBus()
    {
        // After 3 s the camera has settled 16.86 behind and 3.5 above the bus at its start.
        var game = Game.Level("wait 3");
        var camera = Get<Transform>("camera");
        Near(new Vector3(0, 3.5f, -16.86f), camera.position);
        // With the bus at (10, 2, 0) turned 90 degrees its back faces −x, so the camera should sit
        // at x 10 − 16.86 and height 2 + 3.5 = 5.5, looking along +x. No timer level is open, so
        // the timer stays hidden.
        game.Run("place bus 10 2 0 90", "wait 3");
        Near(new Vector3(10 - 16.86f, 5.5f, 0), camera.position);
        Assert.Equal(90, camera.eulerAngles.y, 1);
        Assert.False(Active("timer"));
    }

    [Theory]
    [InlineData(16, "17", false)]
    [InlineData(17, "17", true)]
    [InlineData(18, "18", true)]
    [InlineData(19, "19", true)]
    [InlineData(20, "20", true)]
    [InlineData(19, "20", false)]
    public void TimerShowsOnlyForAnOpenTimerLevel(int missions, string timerLevel, bool shown)
    {
        // The second load 1 restarts the level with both prefs in place. The rows show the timer
        // appears only once mission_locker reaches the TimerLevel value; 16 of 17 and 19 of 20
        // stay hidden.
        Game.Level($"pref mission_locker {missions}", $"pref TimerLevel {timerLevel}", "load 1");
        Assert.Equal(shown, Active("timer"));
    }

    [Fact]
    public void ArrivalNeedsASlowFrontThenBackAndStopsTheBus()
    {
        // A front contact at speed 5 is not counted, and at 0.5 a back contact without a counted
        // front is not counted either.
        var game = Game.Level("velocity bus 0 0 5", "wait 0.02", "stay stop1_front bus_front");
        var stop = Get<busstop_controller>("stop1");
        Assert.False(stop.front);
        game.Run("velocity bus 0 0 0.5", "wait 0.02", "stay stop1_back bus_back");
        Assert.False(stop.back);
        // Leaving the front trigger clears a counted front, so arrival needs both contacts held at
        // the same time.
        game.Run("stay stop1_front bus_front", "exit stop1_front bus_front");
        Assert.False(stop.front);
        // A full arrival stops the bus and takes away driving. It hides the arrows and stop sign
        // and hands the camera from the follow script to the stop script.
        game.Run(ArriveAtStop1);
        Assert.Equal(Vector3.zero, Get<Rigidbody>("bus").velocity);
        Assert.False(Get<CarControl>("bus").enabled);
        Assert.False(Active("next") || Active("prev") || Active("stop1_sign"));
        Assert.True(Get<CamSmoothMine>("camera").enabled);
        Assert.False(Get<CamSmoothFollow>("camera").enabled);
        // Leaving the back trigger clears back again, even after arrival.
        game.Run("exit stop1_back bus_back");
        Assert.False(stop.back);
    }

    [Fact]
    public void BoardingSeatsThePassengersAndGivesBackControl()
    {
        // The horn flag turns on between 0.95 and 1.05 s after arrival, when both passengers start
        // walking; the wheel is not drawn during boarding.
        var game = Game.Level(ArriveAtStop1).Run("wait 0.95");
        Assert.False(busstop_controller.horn);
        game.Run("wait 0.1");
        Assert.True(busstop_controller.horn);
        Assert.Contains("passenger1 plays girl_walk", game.Output);
        Assert.Contains("passenger2 plays girl_walk", game.Output);
        Assert.DoesNotContain(Game.Draws, d => d.StartsWith("texture wheelTexture"));
        // By 2.05 s the walking passengers are destroyed and the seated group is shown.
        game.Run("wait 1");
        Assert.Null(Game.Obj("passenger1"));
        Assert.Null(Game.Obj("passenger2"));
        Assert.True(Active("seated_passengers"));
        Assert.True(busstop_controller.horn);
        // By 4.0 s the horn is off but driving is still held. By 5.0 s driving, the follow camera,
        // stop 2, the arrows and the wheel drawing are all back.
        game.Run("wait 1.95");
        Assert.False(busstop_controller.horn);
        Assert.False(Get<CarControl>("bus").enabled);
        game.Run("wait 1");
        Assert.True(Get<CarControl>("bus").enabled);
        Assert.True(Get<CamSmoothFollow>("camera").enabled);
        Assert.False(Get<CamSmoothMine>("camera").enabled);
        Assert.True(Active("stop2") && Active("next") && Active("prev"));
        Assert.Contains(Game.Draws, d => d.StartsWith("texture wheelTexture"));
    }

    [Fact]
    public void DropOffLetsPassengersOutAndFinishesTheLevel()
    {
        // Boarding ends within the first 5 s; the bus is then moved next to stop 2 and arrives
        // there. No clones exist 1.95 s later, and three appear by 2.05 s within about 5 of (1.5,
        // 0, 197).
        var game = Game.Level(ArriveAtStop1).Run("wait 5", "place bus 0 0 200", "stay stop2_front bus_front", "stay stop2_back bus_back", "wait 1.95");
        Assert.Empty(Engine.Objects.Where(o => o.name.EndsWith("(Clone)")));
        game.Run("wait 0.1");
        var leaving = Engine.Objects.Where(o => o.name.EndsWith("(Clone)")).Select(o => o.transform).ToList();
        Assert.Equal(3, leaving.Count);
        Assert.All(leaving, p => Near(new Vector3(1.5f, 0, 197), p.position, 5.01f));
        // At 7.85 s after arrival at stop 2 (1.95 + 0.1 + 5.8) each clone is inside x 0 to 20, z
        // 192 to 208 and plays idle, but the level is not yet won. It is won 0.2 s later, with
        // driving back.
        game.Run("wait 5.8");
        Assert.False(Get<CarMain>("main").level_successful);
        Assert.All(leaving, p => Assert.True(Mathf.Abs(p.position.x - 10) <= 10 && Mathf.Abs(p.position.z - 200) <= 8));
        Assert.Equal(3, Count(game.Output, "(Clone) plays idle"));
        game.Run("wait 0.2");
        Assert.True(Get<CarMain>("main").level_successful);
        Assert.True(Get<CarControl>("bus").enabled);
        game.Run("wait 8");
        // Eight seconds later every clone is destroyed, and a destroyed UnityEngine.Object
        // converts to false.
        Assert.All(leaving, p => Assert.False(p));
    }

    [Fact]
    public void HornOpensAndClosesTheDoorsOnce()
    {
        var game = Game.Level(ArriveAtStop1).Run("wait 5");
        // Across boarding the door opens once and closes once, with the door sound once for each,
        // and opening comes first.
        Assert.Equal(1, Count(game.Output, "door plays door_open"));
        Assert.Equal(1, Count(game.Output, "door plays door_close"));
        Assert.Equal(2, Count(game.Output, "sound door_sound on door"));
        Assert.True(game.Output.IndexOf("door_open") < game.Output.IndexOf("door_close"));
    }

    [Theory]
    [InlineData(0, 9)]
    [InlineData(1, 14.37f)]
    [InlineData(2, 16)]
    public void StopCameraSettlesBehindDoorOne(int bus, float distance)
    {
        // bus_no is set after the level loads yet still decides the stop camera's distance: 9,
        // 14.37 or 16 for buses 0, 1 and 2.
        var game = Game.Level();
        main_menu.bus_no = bus;
        game.Run(ArriveAtStop1);
        game.Run("wait 4.2");
        var camera = Get<Transform>("camera");
        Vector3 door = Get<Transform>("door1").position;
        // The flat offset from door1 must point along +z to within a tenth of the distance, and
        // its length must match to three decimals. The camera looks back toward the door, with a
        // yaw of 174 to 180.
        Near(new Vector3(door.x, 0, door.z + distance), new Vector3(camera.position.x, 0, camera.position.z), distance * 0.1f);
        Assert.Equal(distance, new Vector2(camera.position.x - door.x, camera.position.z - door.z).magnitude, 3);
        Assert.InRange(camera.eulerAngles.y, 174, 180);
    }

    [Fact]
    public void CrashesCostXPAndShowAPopup()
    {
        // A crash into a building costs 20 XP (1000 − 20 = 980), plays the crash sound and spawns
        // a popup parented to the bus.
        var game = Game.Level("enter bus building");
        var bus = Get<game_controller>("bus");
        Assert.Equal(980, bus.level_xp);
        Assert.Contains("sound crash_sound on bus", game.Output);
        var popup = Game.Obj("xp_popup(Clone)");
        Assert.Equal("-20 xp", popup.GetComponent<TextMesh>().text);
        Assert.Same(Game.Obj("bus").transform, popup.transform.parent);
        float y = popup.transform.position.y;
        // A crash while the popup still exists costs nothing. After 1.5 s the popup has risen,
        // grown past font size 10 and been destroyed, and a traffic car then costs 50 (980 → 930).
        game.Run("enter bus traffic_car");
        Assert.Equal(980, bus.level_xp);
        game.Run("wait 1.5");
        Assert.True(popup.transform.position.y > y);
        Assert.True(popup.GetComponent<TextMesh>().fontSize > 10);
        Assert.False(popup);
        game.Run("enter bus traffic_car");
        Assert.Equal(930, bus.level_xp);
        Assert.Equal("-50 xp", Game.Obj("xp_popup(Clone)").GetComponent<TextMesh>().text);
        // Touching Waypoint3 takes off one point (930 → 929).
        game.Run("enter bus Waypoint3");
        Assert.Equal(929, bus.level_xp);
    }

    [Fact]
    public void SteeringWheelTurnsWithTheFingerAndSpringsBack()
    {
        // Dragging from (163, 542) by (100, 100) sets the wheel to −90 and draws the texture
        // turned 90; one frame with no touch returns it to 0.
        var game = Game.Level("drag 163 542 100 100");
        Assert.Equal(-90, rotating_gui_wheel.wheelAngle, 0);
        Assert.Contains("texture wheelTexture at 291,514 size 256x256 turned 90", Game.Draws);
        game.Run("wait 0.01");
        Assert.Equal(0, rotating_gui_wheel.wheelAngle);
        // With maximumAngle lowered to 45, the opposite drag stops at 45. A drag that starts at
        // (600, 300), away from the wheel, leaves the angle at 0.
        Get<rotating_gui_wheel>("driving_gui").maximumAngle = 45;
        game.Run("drag 163 542 -100 100");
        Assert.Equal(45, rotating_gui_wheel.wheelAngle);
        game.Run("drag 600 300 100 100");
        Assert.Equal(0, rotating_gui_wheel.wheelAngle);
    }

    [Fact]
    public void SmallScreenWheelIsMostOfTheHeight()
    {
        // On a 400-pixel-high screen the wheel is drawn 220 pixels square, 55% of the height.
        new Game(new[] { "load 1", "wait 0.02" }, null, 400);
        Assert.Contains("texture wheelTexture at 35,150 size 220x220", Game.Draws);
    }

    [Fact]
    public void SpeedNeedleTurnsWithMoverWithinOne()
    {
        // mover 0.2 draws the needle turned 200. Values beyond ±1 are clamped to 1 or −1 within a
        // frame, and mover 0 draws it with no turn.
        var game = Game.Level();
        rotate_texture.mover = 0.2f;
        game.Run("wait 0.01");
        Assert.Matches("^texture texture at .* size 128x128 turned 200$", Game.Draws.Last());
        rotate_texture.mover = 1.5f;
        game.Run("wait 0.01");
        Assert.Equal(1, rotate_texture.mover);
        Assert.EndsWith("turned 200", Game.Draws.Last());
        rotate_texture.mover = -3;
        game.Run("wait 0.01");
        Assert.Equal(-1, rotate_texture.mover);
        rotate_texture.mover = 0;
        game.Run("wait 0.01");
        Assert.Equal("texture texture at 6,666 size 128x128", Game.Draws.Last());
    }

    [Fact]
    public void TrafficCarSteersShiftsAndCutsTorque()
    {
        // At speed 25 and 500 wheel rpm the car is in gear 2 with pitch 1.5, straight wheels and
        // negative torque. At 150 rpm it drops to gear 1, and pitch is 150 × 1.88 × 3.1 / 3000 ≈
        // 0.291.
        var game = Game.Level("velocity traffic_car 0 0 25", "wheels traffic_car 500", "wait 0.02");
        var car = Get<TrafficCarAi>("traffic_car");
        Assert.Equal(0.1f, car.rigidbody.drag, 4);
        Assert.Equal(2, car.CurrentGear);
        Assert.Equal(1.5f, car.audio.pitch);
        Assert.Equal(0, car.FrontLeftWheel.steerAngle, 3);
        Assert.True(car.BackLeftWheel.motorTorque < 0);
        game.Run("wheels traffic_car 150", "wait 0.02");
        Assert.Equal(1, car.CurrentGear);
        Assert.Equal(150 * 1.88f * 3.1f / 3000, car.audio.pitch, 3);
        // Within dist of the first waypoint: the next one lies to the right, beyond dist degrees.
        game.Run("place traffic_car 40 0 30", "wait 0.02", "wait 0.02");
        // A steer angle past dist also drops the input torque to zero.
        Assert.True(car.FrontLeftWheel.steerAngle > car.dist);
        Assert.Equal(0, car.inputTorque);
    }

    [Fact]
    public void WaypointCarFindsItsChainAndMovesByTheCosine()
    {
        // Placed at x −100 facing 180, the car has found its waypoint chain, with Waypoint83 at
        // index 82, one below its number.
        var game = Game.Level("place ai_car -100 0 0 180");
        var ai = Get<waypointAi>("ai_car");
        Assert.Same(Game.Obj("Waypoint83").transform, ai.waypoint[82]);
        Vector3 before = ai.transform.position;
        game.Run("wait 0.01");
        Vector3 moved = ai.transform.position - before;
        // cos compares the car's facing with the direction to waypoint 0. It is negative here, so
        // the step of acceleration 16 × cos / 60 along forward moves the car backward.
        float cos = Vector3.Dot((ai.waypoint[0].position - before).normalized, ai.transform.forward);
        Assert.Equal(16, ai.acceleration);
        Assert.True(cos < 0);
        Near(ai.transform.forward * (16 * cos / 60), moved, 0.001f);
    }

    [Theory]
    [InlineData(0, "Waypoint5", 1)]
    [InlineData(14, "Waypoint5", 15)]
    [InlineData(29, "Waypoint5", 30)]
    [InlineData(44, "Waypoint5", 45)]
    [InlineData(59, "Waypoint5", 60)]
    [InlineData(82, "Waypoint5", 0)]
    [InlineData(50, "Setwaypoint1", 9)]
    [InlineData(50, "Setwaypoint2", 15)]
    [InlineData(50, "Setwaypoint3", 17)]
    [InlineData(50, "Setwaypoint4", 11)]
    [InlineData(50, "Setwaypoint5", 20)]
    [InlineData(50, "Setwaypoint6", 31)]
    [InlineData(50, "Setwaypoint7", 64)]
    [InlineData(50, "Setwaypoint8", 30)]
    public void WaypointContactsPickTheNextIndex(int from, string contact, int to)
    {
        // Waypoint5 moves the index on by one and wraps 82 to 0. Each Setwaypoint contact sets its
        // own fixed index, shown here from a start of 50.
        var game = Game.Level();
        Get<waypointAi>("ai_car").currentWaypoint = from;
        game.Run($"enter ai_car {contact}");
        Assert.Equal(to, Get<waypointAi>("ai_car").currentWaypoint);
    }

    [Fact]
    public void MenuBusesTurnAndTheWatcherLogsWhatIsSeen()
    {
        // car1 turns 27 degrees about y in 1 s. In level_selection the watcher logs False until
        // the watched object is made visible.
        var game = Game.Menu();
        float y = Game.Obj("car1").transform.eulerAngles.y;
        game.Run("wait 1");
        Assert.Equal(27, Game.Obj("car1").transform.eulerAngles.y - y, 1);
        game.Run("load level_selection", "wait 0.01");
        Assert.EndsWith("seen or not False\n", game.Output);
        game.Run("visible watched true", "wait 0.01");
        Assert.EndsWith("seen or not True\n", game.Output);
    }

    [Fact]
    public void SoundAndMusicSourcesFollowTheSwitches()
    {
        // Each switch takes effect within a frame: sound mute mutes only the camera's source and
        // music mute only the music source, and each change is logged once.
        var game = Game.Level();
        GameManager.isSoundMute = true;
        game.Run("wait 0.01");
        Assert.True(Get<AudioSource>("camera").mute);
        Assert.False(Get<AudioSource>("music").mute);
        GameManager.isMusicMute = true;
        GameManager.isSoundMute = false;
        game.Run("wait 0.01");
        Assert.False(Get<AudioSource>("camera").mute);
        Assert.True(Get<AudioSource>("music").mute);
        Assert.EndsWith("camera muted\ncamera unmuted\nmusic muted\n", game.Output);
    }
}
