// The console player: does the Unity player's part. It registers the two scenes, loads the menu,
// runs the frames and takes typed commands, one a line, until quit, end of input or Application.Quit.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Player
{
    public static void RegisterScenes()
    {
        EngineHost.RegisterScene("game_control_0", MenuScene.Build);
        EngineHost.RegisterScene("battle_scene_0", BattleScene.Build);
    }

    public static int Main()
    {
        RegisterScenes();
        EngineHost.LoadScene("game_control_0");
        EngineHost.Frame();
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "quit")
                break;
            Console.Write(Execute(line));
        }
        return 0;
    }

    /// <summary>Runs one typed command and a frame (a press lands inside it) and returns what it prints.</summary>
    public static string Execute(string line)
    {
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return "";
        string name = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
            case "down":
            case "up":
                GameObject pressed = GameObject.Find(name);
                Button button = pressed == null ? null : pressed.GetComponent<Button>();
                Action action = button == null ? null : words[0] == "click" ? button.onClick : words[0] == "down" ? button.onDown : button.onUp;
                if (action == null)
                    return "no button " + name + " to " + words[0] + "\n";
                EngineHost.Frame(action);
                return "";
            case "axis":
                if (words.Length < 3)
                    return "usage: axis NAME VALUE\n";
                CrossPlatformInputManager.SetAxis(name, float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "type":
                GameObject field = GameObject.Find(name);
                if (field == null || field.GetComponent<InputField>() == null)
                    return "no input field " + name + "\n";
                field.GetComponent<InputField>().text = words.Length > 2 ? words[2] : "";
                break;
            case "wait":
                EngineHost.Run(float.Parse(name, CultureInfo.InvariantCulture));
                return "";
            case "show":
                return Show();
            default:
                return "commands: click|down|up NAME, axis NAME VALUE, type NAME TEXT, wait SECONDS, show, quit\n";
        }
        EngineHost.Frame();
        return "";
    }

    /// <summary>The screen as text: every active Text with text, each Slider's value, and the scene's name.</summary>
    public static string Show()
    {
        var screen = new StringBuilder();
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            if (text.enabled && !string.IsNullOrEmpty(text.text))
                screen.Append(text.name).Append(": ").Append(text.text.Replace("\n", " / ")).Append('\n');
        foreach (Slider slider in UnityEngine.Object.FindObjectsOfType<Slider>())
            screen.Append(slider.name).Append(": ").Append(slider.value.ToString(CultureInfo.InvariantCulture)).Append('\n');
        return screen.Append("scene: ").Append(EngineHost.ActiveScene).Append('\n').ToString();
    }
}
