/*
 * Builds every scene of the game in code. Register gives the engine a builder for splash,
 * main_menu, level_selection and levels "1" to "20", together with a number that is 0 for splash,
 * the level number for levels 1 to 5 and -1 for the rest. Each builder creates objects through
 * Obj, adds the script components, and fills their public fields with rectangles and with
 * textures, clips and styles named after the field, so that GUI draw output shows those names. All
 * twenty levels share the one Level builder and are therefore identical: a bus, cameras, two
 * stops, one traffic car on four waypoints, one car on an 83-point circle and a building.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The game's scenes, built in code from the real scripts (the engine's scene files are not
/// written). Textures and clips are blank placeholders named after their fields.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("splash", 0, Splash);
        Engine.AddScene("main_menu", -1, MainMenu);
        Engine.AddScene("level_selection", -1, LevelSelection);
        // Every level from 1 to 20 uses the same Level builder; only levels 1 to 5 get a
        // non-negative number.
        for (int i = 1; i <= 20; i++)
            Engine.AddScene(i.ToString(), i <= 5 ? i : -1, Level);
    }

    /// <summary>
    /// The offset is added to the parent's position without the parent's rotation. Position is set
    /// after the parent, so the resulting world position is parent.position plus (x, y, z).
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        go.transform.position = (parent != null ? parent.position : Vector3.zero) + new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// GUI.DrawTexture prints the image name, so draw lines show the field's name.
    /// </summary>
    static Texture2D Tex(string name) => new Texture2D(1, 1) { name = name };
    static AudioClip Clip(string name) => new AudioClip { name = name };
    /// <summary>
    /// GUI.Button prints the style name in place of the button text.
    /// </summary>
    static GUIStyle Style(string name) => new GUIStyle { name = name };

    static void PlayFX(GameObject camera)
    {
        var fx = camera.AddComponent<PlayFX>();
        fx.click = Clip("click");
        fx.buy = Clip("buy");
        fx.crash = Clip("crash");
    }

    static void Splash()
    {
        var splash = Obj("splash").AddComponent<Splash>();
        splash.loading_tex = Tex("loading_tex");
        splash.loadingTexture = Tex("loadingTexture");
    }

    static void MainMenu()
    {
        // Tagged MainCamera so the scripts can find it as the main camera; PlayFX attaches its
        // three clips here.
        var camera = Obj("camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        PlayFX(camera);
        var music = Obj("music");
        music.AddComponent<AudioSource>();
        music.AddComponent<AudioPause>().isMusic = true;
        // The three cars sit 29 units apart at z 10: x is 0.6, 29.6 and 58.6.
        var cars = Enumerable.Range(0, 3).Select(i => Obj("car" + (i + 1), null, 0.6f + 29 * i, 0, 10)).ToArray();
        foreach (var car in cars) car.AddComponent<rotating_models>();

        var m = Obj("menu").AddComponent<main_menu>();
        m.car1 = cars[0]; m.car2 = cars[1]; m.car3 = cars[2];
        m.bus_select = Obj("bus_select").AddComponent<GUITexture>();
        m.bus_select.pixelInset = new Rect(440, 200, 400, 300);
        // The skin holds eight styles, custom0 to custom7. GetStyle gives null for any other name.
        m.skin = new GUISkin { customStyles = Enumerable.Range(0, 8).Select(i => Style("custom" + i)).ToArray() };
        // Title.
        m.bg = Tex("bg");
        // Rects are in pixels of the 1280 by 800 screen that Host uses by default.
        m.titalTexture = Tex("titalTexture"); m.titalR = new Rect(240, 40, 600, 200);
        m.info = Style("info"); m.infoR = new Rect(20, 20, 80, 80);
        m.fazool = new Rect(1160, 680, 100, 100);
        m.play = Style("play");
        m.morefun = Style("morefun"); m.morefunR = new Rect(100, 620, 270, 70);
        m.music = Style("music"); m.musicR = new Rect(420, 600, 100, 100);
        // GUI.Button prints only normal.background, so these two textures never appear in draw
        // output.
        m.music.active.background = Tex("music_active");
        m.music.focused.background = Tex("music_focused");
        m.info_tex = Tex("info_tex");
        // Bus selection.
        m.xp = Tex("xp"); m.xpR = new Rect(20, 20, 250, 70); m.xp_labelR = new Rect(110, 35, 150, 40);
        m.rank = Tex("rank"); m.rankR = new Rect(300, 20, 250, 70); m.rank_labelR = new Rect(390, 35, 150, 40);
        m.lock_tex = Tex("lock_tex"); m.lock_texR = new Rect(590, 350, 100, 100); m.locked_label = new Rect(590, 460, 100, 40);
        m.next = Style("next"); m.prev = Style("prev");
        m.home = Style("home"); m.homeR = new Rect(1160, 20, 100, 100);
        m.nextBtn = Style("nextBtn"); m.nextBtnR = new Rect(1010, 700, 250, 70);
        // Route selection and loading.
        m.bus_bg = Tex("bus_bg");
        // The content rect is 8100 wide, far wider than the 1280-wide view it is shown in.
        m.viewRect = new Rect(0, 220, 1280, 375); m.insideViewRect = new Rect(0, 0, 8100, 320);
        m.level_box = Style("level_box"); m.level_box1 = Style("level_box1");
        m.lock_tex1 = Tex("lock_tex1"); m.lock_tex2 = Tex("lock_tex2");
        m.loading_tex = Tex("loading_tex"); m.loadingTexture = Tex("loadingTexture");
    }

    static void LevelSelection()
    {
        Obj("level_selection").AddComponent<levelSelection>().style = Style("style");
        var watched = Obj("watched");
        // The watched object has a Renderer, so the "visible watched true" command can switch what
        // test_isrender sees.
        watched.AddComponent<Renderer>();
        Obj("watcher").AddComponent<test_isrender>().objectToStalk = watched;
    }

    static void Level()
    {
        // The bus.
        var bus = Obj("bus", tag: "Player");
        var control = bus.AddComponent<CarControl>();
        // The doors sit 1.5 to the side and 3 ahead of and behind the bus centre.
        control.door_trans = new[] { Obj("door0", bus.transform, 1.5f, 0, 3).transform, Obj("door1", bus.transform, 1.5f, 0, -3).transform };
        control.passengers = Obj("seated_passengers", bus.transform);
        // Seated passengers start hidden.
        control.passengers.SetActive(false);
        bus.AddComponent<Rigidbody>();
        bus.AddComponent<AudioSource>();
        var popup = Obj("xp_popup");
        // The popup is built inactive and given to game_controller as xp_crash_obj.
        popup.SetActive(false);
        var xpPopup = popup.AddComponent<XpPopup>();
        xpPopup.speed = 2; xpPopup.destroyTime = 1.5f; xpPopup.mesh = popup.AddComponent<TextMesh>();
        var game = bus.AddComponent<game_controller>();
        game.crash_sound = Clip("crash_sound");
        game.xp_crash_obj = popup;
        game.crash_pos = Obj("crash_pos", bus.transform, 0, 4, 0).transform;
        // The front and back colliders sit 5 units ahead of and behind the bus and carry the tags
        // playerfront and playerback.
        Obj("bus_front", bus.transform, 0, 0, 5, "playerfront").AddComponent<Collider>();
        Obj("bus_back", bus.transform, 0, 0, -5, "playerback").AddComponent<Collider>();
        var door = Obj("door", bus.transform, 1.5f, 1, 0);
        door.AddComponent<Animation>();
        door.AddComponent<AudioSource>();
        door.AddComponent<play_animation>().door_sound = Clip("door_sound");
        // Level state lives on a separate object tagged main.
        Obj("main", tag: "main").AddComponent<CarMain>().this_level_xp = 1000;

        // The cameras.
        var camera = Obj("camera", null, 0, 3.5f, -16.86f, "MainCamera");
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<CamSmoothFollow>();
        follow.target = bus.transform;
        follow.timer = Obj("timer");
        // The timer object starts inactive.
        follow.timer.SetActive(false);
        // CamSmoothMine starts disabled, so CamSmoothFollow is the one following the bus at load.
        camera.AddComponent<CamSmoothMine>().enabled = false;
        camera.AddComponent<CameraControl>();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<AudioPause>();
        PlayFX(camera);

        // The stops: stop 1 boards, stop 2 drops off.
        var next = Obj("next");
        var prev = Obj("prev");
        // stop2 is built first so that stop1.next_stop can point at it. It stands 200 units ahead,
        // drops 3 passengers made from the two prefabs, and sends them to a point 10 units to its
        // side.
        var stop2 = Stop("stop2", 200, next, prev);
        stop2.down = true;
        stop2.down_quantity = 3;
        stop2.down_prefab = new[] { Passenger("passenger_a"), Passenger("passenger_b") };
        stop2.down_target_trans = Obj("stop2_target", stop2.transform, 10, 0, 0).transform;
        var stop1 = Stop("stop1", 0, next, prev);
        stop1.up = true;
        stop1.bs_no = 1;
        stop1.sit_pass_quantity = 2;
        stop1.next_stop = stop2.gameObject;
        // stop2 is deactivated only after it is fully built, so stop1 is the only active stop when
        // the level starts.
        stop2.gameObject.SetActive(false);
        for (int i = 1; i <= 2; i++)
        {
            // The two waiting passengers stand 4.5 to the side of stop1, level with the bus doors
            // at z 3 and -3. Their station_no of 1 matches stop1.bs_no.
            var waiting = Obj("passenger" + i, null, 4.5f, 0, i == 1 ? 3 : -3);
            waiting.AddComponent<Animation>();
            waiting.AddComponent<controller>().station_no = 1;
        }

        // The driving GUI.
        var gui = Obj("driving_gui");
        gui.AddComponent<rotating_gui_wheel>().wheelTexture = Tex("wheelTexture");
        gui.AddComponent<rotate_texture>().texture = Tex("texture");

        // Traffic.
        var car = Obj("traffic_car", null, 40, 0, 0, "traffic");
        car.AddComponent<Rigidbody>();
        car.AddComponent<AudioSource>();
        car.AddComponent<Collider>();
        var ai = car.AddComponent<TrafficCarAi>();
        // Each wheel is 1 unit to the side and 1.5 units ahead of or behind the car.
        ai.FrontLeftWheel = Wheel(car, "wheel_fl", -1, 1.5f);
        ai.FrontRightWheel = Wheel(car, "wheel_fr", 1, 1.5f);
        ai.BackLeftWheel = Wheel(car, "wheel_bl", -1, -1.5f);
        ai.BackRightWheel = Wheel(car, "wheel_br", 1, -1.5f);
        ai.GearRatio = new[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
        // _WayPoints sits at the origin, so its children's world positions equal their offsets: a
        // square from x 40 to 80 and z -40 to 40.
        var ways = Obj("_WayPoints");
        Obj("way1", ways.transform, 40, 0, 40);
        Obj("way2", ways.transform, 80, 0, 40);
        Obj("way3", ways.transform, 80, 0, -40);
        Obj("way4", ways.transform, 40, 0, -40);

        var ai2 = Obj("ai_car", null, -100, 0, 0, "traffic");
        ai2.AddComponent<Collider>();
        // The array has 83 entries, one for each Waypoint object built below.
        ai2.AddComponent<waypointAi>().waypoint = new Transform[83];
        for (int i = 1; i <= 83; i++)
        {
            // The points lie on a circle of radius 100 around the origin. Waypoint1 (a about
            // 0.0757) is at about (-99.7, 0, 7.6), and Waypoint83 (a = 2π) is at (-100, 0, 0),
            // where ai_car starts.
            double a = i * 2 * System.Math.PI / 83;
            Obj("Waypoint" + i, null, (float)(-100 * System.Math.Cos(a)), 0, (float)(100 * System.Math.Sin(a)), "Waypoint").AddComponent<Collider>();
        }
        // Eight points line up at x -120 with z from 10 to 80, and each has its own tag,
        // Setwaypoint1 to Setwaypoint8.
        for (int i = 1; i <= 8; i++)
            Obj("Setwaypoint" + i, null, -120, 0, 10 * i, "Setwaypoint" + i).AddComponent<Collider>();

        Obj("building", null, 30, 0, 60, "building").AddComponent<Collider>();
        var music = Obj("music");
        music.AddComponent<AudioSource>();
        music.AddComponent<AudioPause>().isMusic = true;
    }

    static busstop_controller Stop(string name, float z, GameObject next, GameObject prev)
    {
        // A stop is an object at (0, 0, z) with a sign 3 to its side and trigger colliders 5 units
        // ahead and behind, each linked back to the stop through parent.
        var stop = Obj(name, null, 0, 0, z);
        var c = stop.AddComponent<busstop_controller>();
        c.child = Obj(name + "_sign", stop.transform, 3, 0, 0);
        c.next = next;
        c.prev = prev;
        var front = Obj(name + "_front", stop.transform, 0, 0, 5);
        front.AddComponent<Collider>();
        front.AddComponent<front_collider>().parent = stop;
        var back = Obj(name + "_back", stop.transform, 0, 0, -5);
        back.AddComponent<Collider>();
        back.AddComponent<back_collider>().parent = stop;
        return c;
    }

    /// <summary>A prefab: an inactive object whose copies are active.</summary>
    static GameObject Passenger(string name)
    {
        var p = Obj(name);
        // Deactivated before its components are added.
        p.SetActive(false);
        p.AddComponent<Animation>();
        p.AddComponent<down_prefab>();
        return p;
    }

    /// <summary>
    /// The wheel is placed relative to the car's position, at ground height.
    /// </summary>
    static WheelCollider Wheel(GameObject car, string name, float x, float z) =>
        Obj(name, car.transform, x, 0, z).AddComponent<WheelCollider>();
}
