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
    // The images lying over a button in the two scenes' layouts, "BUTTON=COVER,COVER": a shown one takes its press.
    const string Covers = "Button1=Image_button_cover1 Button2=Image_button_cover2 Button3=Image_button_cover3"
        + " Button4=Image_button_cover4 Button5=Image_button_cover5 Button6=Image_button_cover6 Button7=Image_button_cover7"
        + " Button8=Image_button_cover8 Button9=Image_button_cover9 Button10=Image_button_cover10"
        + " Button_share_supply=ring_supply_cover2 Button_share_attack=ring_attack_cover2 Button_share_deffence=ring_deffence_cover2"
        + " Button_no_thanks_ads=Image_no_thanks_cover Button_Purchase3=Image_purchase_supply_cover"
        + " Button_Purchase4=Image_purchase_attack_cover Button_Purchase5=Image_purchase_defense_cover"
        + " Button_double_experience=Image_ads_cover,Image_double_exp_cover Button_time_extention=Image_ads_cover,Image_time_ext_cover"
        + " Button_ability_extention=Image_ads_cover,Image_ability_ext_cover Button_life_extention=Image_ads_cover,Image_life_ext_cover"
        + " Button_supply=Image_supply_cover Button_barrier=Image_barrier_cover Button_gun_fire=Image_fire_cover";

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
                if (!Reachable(button))
                    return "button " + name + " is hidden or covered: no " + words[0] + "\n";
                EngineHost.Frame(action);
                return "";
            case "axis":
                if (words.Length < 3 || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
                    return "usage: axis NAME VALUE\n";
                CrossPlatformInputManager.SetAxis(name, value);
                break;
            case "type":
                GameObject field = GameObject.Find(name);
                if (field == null || field.GetComponent<InputField>() == null)
                    return "no input field " + name + "\n";
                if (!Reachable(field.GetComponent<InputField>()))
                    return "input field " + name + " is hidden or covered: no type\n";
                field.GetComponent<InputField>().text = words.Length > 2 ? words[2] : "";
                break;
            case "wait":
                if (!float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                    return "usage: wait SECONDS\n";
                EngineHost.Run(seconds);
                return "";
            case "show":
                return Show();
            default:
                return "commands: click|down|up NAME, axis NAME VALUE, type NAME TEXT, wait SECONDS, show, quit\n";
        }
        EngineHost.Frame();
        return "";
    }

    /// <summary>Whether a press lands on the control, as in the Unity layout: it is shown and no shown cover lies over it.</summary>
    static bool Reachable(Behaviour control)
    {
        foreach (string spec in Covers.Split(' '))
            if (spec.StartsWith(control.name + "="))
                foreach (string cover in spec.Substring(control.name.Length + 1).Split(','))
                {
                    GameObject image = GameObject.Find(cover);
                    if (image != null && Shown(image.GetComponent<Image>()))
                        return false;
                }
        return Shown(control);
    }

    /// <summary>Active, enabled, and neither it nor a parent moved off screen (the scripts hide by a 10000 shift).</summary>
    static bool Shown(Behaviour ui)
    {
        for (Transform t = ui.transform; t != null; t = t.parent)
            if (Mathf.Abs(t.localPosition.x) >= 5000f || Mathf.Abs(t.localPosition.y) >= 5000f)
                return false;
        return ui.enabled && ui.gameObject.activeInHierarchy;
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
