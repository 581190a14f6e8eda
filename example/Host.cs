using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does the engine's part (scenes, frames, touches, the back key, physics contacts,
/// saved data) on the engine stand-in, and reads commands, one a line.
/// </summary>
public class Host
{
    public Host(TextWriter output, string prefsFile, int width = 1280, int height = 800)
    {
        // Output such as "1.5" and any float formatting in the scripts stay the same whatever the
        // machine's locale is.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Reset(output, prefsFile, width, height);
        Scenes.Register();
    }

    /// <summary>Loads build index 0.</summary>
    public void Start() => Engine.Load("splash");

    public static void Main()
    {
        var host = new Host(Console.Out, Path.Combine(AppContext.BaseDirectory, "prefs.txt"));
        host.Start();
        string line;
        // The quit flag is checked before reading, so no further line is consumed once the game
        // quits. A null from ReadLine marks the end of input and also stops the loop.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            host.Run(line);
    }

    /// <summary>Runs one command; false once the game has quit.</summary>
    public bool Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # do nothing and only report whether the game is
        // still running.
        if (w.Length == 0 || w[0].StartsWith("#")) return !Engine.QuitRequested;
        GameObject target = null;
        // For these commands the second word names an object. If no object has that name, Find
        // prints "unknown object" and the line is dropped without running any frame.
        if (w.Length > 1 && "enter stay exit place velocity wheels visible where get".Split(' ').Contains(w[0]) && (target = Find(w[1])) == null)
            return !Engine.QuitRequested;
        try
        {
            Command(w, target);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException)
        {
            // A missing word (IndexOutOfRange), a word that is not a number (Format) or a null
            // reached through the target all become this message instead of ending the run. Any
            // other exception still propagates.
            Engine.Out.WriteLine($"bad command: {line}");
        }
        return !Engine.QuitRequested;
    }

    static void Command(string[] w, GameObject target)
    {
        // Reads word i as a number. A missing word or a non-number throws, and Run catches either
        // one.
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w[0])
        {
            case "tap":
                // A tap is two frames at the same point, Began then Ended. On an 800-pixel-high
                // screen, "tap 100 50" touches (100, 750).
                Frames(1, new Touch { position = Screen(F(1), F(2)), phase = TouchPhase.Began });
                Frames(1, new Touch { position = Screen(F(1), F(2)), phase = TouchPhase.Ended });
                break;
            case "drag":
                // The drag distance is split into 10 steps, and dy is negated because screen y
                // grows upward. "drag 100 100 200 50" on an 800-high screen starts at (100, 700)
                // with step (20, -5) and ends at (300, 650), for 12 frames in all.
                Vector2 at = Screen(F(1), F(2)), step = new Vector2(F(3), -F(4)) / 10;
                Frames(1, new Touch { position = at, phase = TouchPhase.Began });
                for (int i = 0; i < 10; i++)
                    Frames(1, new Touch { position = at += step, deltaPosition = step, phase = TouchPhase.Moved });
                Frames(1, new Touch { position = at, phase = TouchPhase.Ended });
                break;
            case "back":
                // The back key is held for exactly one frame and then released.
                Engine.EscapeUp = true;
                Frames(1);
                Engine.EscapeUp = false;
                break;
            case "wait":
                // Converts seconds into whole frames, with at least one. If Step were 0.02, "wait
                // 1" would run 50 frames.
                Frames(Math.Max(1, (int)Math.Round(F(1) / Engine.Step)));
                break;
            case "load":
                if (Engine.HasScene(w[1])) Engine.Load(w[1]);
                else Engine.Out.WriteLine($"unknown scene: {w[1]}");
                break;
            case "enter":
            case "stay":
            case "exit":
                // The third word names the other object, whose collider is passed with the
                // message.
                var other = Find(w[2]);
                if (other == null) break;
                var collider = other.GetComponent<Collider>();
                if (collider == null)
                {
                    Engine.Out.WriteLine($"{w[2]} has no collider");
                    break;
                }
                // The message name comes from the command with its first letter capitalised, so
                // "enter" becomes "OnTriggerEnter". A frame runs only if the message was
                // delivered.
                if (!Engine.Message(target, "OnTrigger" + char.ToUpper(w[0][0]) + w[0].Substring(1), collider))
                {
                    Engine.Out.WriteLine($"{w[1]} is inactive");
                    break;
                }
                Frames(1);
                break;
            case "place":
                target.transform.position = new Vector3(F(2), F(3), F(4));
                // An optional fifth number sets only the yaw. Without it the rotation is left as
                // it was.
                if (w.Length > 5) target.transform.rotation = Quaternion.Euler(0, F(5), 0);
                break;
            case "velocity":
                target.rigidbody.velocity = new Vector3(F(2), F(3), F(4));
                break;
            case "wheels":
                // Every WheelCollider under the target is marked grounded and given the rpm from
                // the third word.
                foreach (var wheel in target.GetComponentsInChildren<WheelCollider>())
                {
                    wheel.isGrounded = true;
                    wheel.rpm = F(2);
                }
                break;
            case "visible":
                // Only the exact word "true" makes the renderer visible; anything else makes it
                // invisible.
                target.renderer.isVisible = w[2] == "true";
                break;
            case "pref":
                // The value is the rest of the line joined by single spaces, so runs of spaces
                // collapse. A name with no value stores an empty string.
                PlayerPrefs.SetString(w[1], string.Join(" ", w.Skip(2)));
                break;
            case "show":
                foreach (var d in Engine.Draws) Engine.Out.WriteLine(d);
                break;
            case "where":
                Engine.Out.WriteLine($"{w[1]} at {target.transform.position} turned {target.transform.eulerAngles}");
                break;
            case "get":
                // "GameObject" inspects the object itself; any other word is looked up as a
                // component type name. Only public fields and properties match, including static
                // ones from base classes, and a null value prints as "null".
                object of = w[2] == "GameObject" ? target : target.GetComponent(w[2]);
                var member = of?.GetType().GetMember(w[3], BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                    .FirstOrDefault(m => m is FieldInfo || m is PropertyInfo);
                if (of == null) Engine.Out.WriteLine($"{w[1]} has no {w[2]}");
                else if (member == null) Engine.Out.WriteLine($"{w[2]} has no {w[3]}");
                else Engine.Out.WriteLine($"{w[1]} {w[2]}.{w[3]} = {(member as FieldInfo)?.GetValue(of) ?? (member as PropertyInfo)?.GetValue(of) ?? "null"}");
                break;
            default:
                Engine.Out.WriteLine($"unknown command: {w[0]}");
                break;
        }
    }

    /// <summary>Screen pixels with the origin at the top left, to the device's, at the bottom left.</summary>
    static Vector2 Screen(float x, float y) => new Vector2(x, UnityEngine.Screen.height - y);

    static void Frames(int count, params Touch[] touches)
    {
        Engine.Touches = touches;
        // Every frame of the run sees the same touches. The run stops early once the game quits,
        // and the touches are then cleared so that later frames see none.
        for (int i = 0; i < count && !Engine.QuitRequested; i++) Engine.Frame();
        Engine.Touches = new Touch[0];
    }

    /// <summary>An object of the scene by name, active ones first; null when there is none.</summary>
    public static GameObject Named(string name) =>
        Engine.Objects.OrderBy(o => !o.activeInHierarchy).FirstOrDefault(o => o.name == name);

    static GameObject Find(string name)
    {
        var go = Named(name);
        if (go == null) Engine.Out.WriteLine($"unknown object: {name}");
        return go;
    }
}
