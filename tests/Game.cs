using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the start's scenes through the start's own host and commands, from empty saved data (or
/// the given file) and the scripts' first static values.
/// </summary>
public class Game
{
    static readonly List<(FieldInfo field, object value)> statics = typeof(main_menu).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.DeclaringType.ContainsGenericParameters)
        .Select(f => (f, f.GetValue(null))).ToList();
    readonly StringWriter output = new StringWriter();
    readonly Host host;

    public Game(string[] commands, string prefsFile, int height = 800)
    {
        foreach (var (field, value) in statics) field.SetValue(null, value);
        host = new Host(output, prefsFile, 1280, height);
        host.Start();
        Run(commands);
    }

    public Game(params string[] commands) : this(commands, null) { }

    /// <summary>The menu's title screen, a few frames after the splash.</summary>
    public static Game Menu(params string[] commands) => new Game(new[] { "wait 0.1" }.Concat(commands).ToArray());

    /// <summary>The level layout, a few frames after it loads.</summary>
    public static Game Level(params string[] commands) => new Game(new[] { "load 1", "wait 0.05" }.Concat(commands).ToArray());

    public Game Run(params string[] commands)
    {
        foreach (var c in commands) host.Run(c);
        return this;
    }

    public string Output => output.ToString();

    /// <summary>What was printed since the last call.</summary>
    public string Take()
    {
        string s = output.ToString();
        output.GetStringBuilder().Clear();
        return s;
    }

    public static List<string> Draws => Engine.Draws;

    public static T Get<T>(string name) where T : Component => Host.Named(name).GetComponent<T>();

    public static GameObject Obj(string name) => Host.Named(name);
}
