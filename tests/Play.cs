// Test helper: starts the player as a fresh process would (fresh statics, its own PlayerPrefs file)
// and drives it with the player's own typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    public static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".txt");

    /// <summary>The static fields of the game's own classes as the process starts, before any test runs.</summary>
    static readonly List<(FieldInfo, object)> StartValues = new List<(FieldInfo, object)>();

    static Play()
    {
        foreach (Type type in typeof(game_manager).Assembly.GetTypes())
            if ((type.Namespace == null || type.Namespace == "CompleteProject") && !type.IsDefined(typeof(CompilerGeneratedAttribute)))
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!field.IsLiteral && !field.IsInitOnly)
                    {
                        object value = field.GetValue(null);
                        StartValues.Add((field, value is Array array ? array.Clone() : value));
                    }
    }

    /// <summary>A fresh start: statics of the game's own classes as at process start, the given
    /// saved progress (null: none), the scenes registered and the menu loaded and run one frame.</summary>
    public static void Start(string savedPrefs = null)
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", PrefsFile);
        if (savedPrefs == null) File.Delete(PrefsFile); else File.WriteAllText(PrefsFile, savedPrefs);
        EngineHost.Reset();
        foreach (var (field, value) in StartValues)
            field.SetValue(null, value is Array array ? array.Clone() : value);
        foreach (string axis in new[] { "Horizontal", "Vertical", "Horizontal2", "Vertical2" })
            CrossPlatformInputManager.SetAxis(axis, 0f);
        Player.RegisterScenes();
        EngineHost.LoadScene("game_control_0");
        EngineHost.Frame();
    }

    /// <summary>A saved game whose header passes the check: a new game's rings and life, then the given "key=value" pairs.</summary>
    public static string Save(string pairs = "")
    {
        return string.Join("\n", ("0=1 99=11032 10=1 11=1 13=1 30=1000 " + pairs).Trim().Split(' ')) + "\n";
    }

    /// <summary>The typed commands that turn on debug mode: the story page's password.</summary>
    public static readonly string[] DebugMode = { "click Button_description", "type story_InputField DEBUG_PASSWORD_PLACEHOLDER", "click Button_story_return" };

    public static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>Runs typed commands, one a line, and returns what they printed; no script may throw.</summary>
    public static string Do(params string[] commands)
    {
        string printed = "";
        foreach (string command in commands)
            printed += Player.Execute(command);
        Assert.Equal(0, EngineHost.ScriptErrors);
        return printed;
    }

    /// <summary>The saved progress as the PlayerPrefs file holds it.</summary>
    public static string Prefs()
    {
        return File.Exists(PrefsFile) ? File.ReadAllText(PrefsFile) : "";
    }
}
