using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Starts the game at scene 0 on the engine stand-in and reads one player action a line:
/// a key name (UpArrow, DownArrow, LeftArrow, RightArrow, Escape), swipe up|down|left|right,
/// click Class.Method [argument], hit NAME, leave NAME (the player's activator volume and its
/// collider entering or leaving that object), wait N, network on|off, ad finished|skipped (ends
/// the ad that is showing with that result), background, foreground. Prints the scene loaded, texts
/// that changed and the log.
/// </summary>
public static class Program
{
    static readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();

    public static void Main()
    {
        Scenes.Register();
        Engine.SceneLoaded += index => { shown.Clear(); Console.WriteLine("== scene " + index + " loaded"); };
        Engine.LoadScene(0);
        Engine.Frame();
        ShowTexts();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
            try { Act(line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries)); }
            catch (Exception e) { Console.WriteLine("? " + e.Message); }
            ShowTexts();
        }
        PlayerPrefs.Save();
    }

    /// <summary>Carries out one typed action and runs the frames it takes.</summary>
    public static void Act(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                Engine.Frames(int.Parse(words[1]));
                return;
            case "swipe":
                var to = words[1] switch
                {
                    "up" => new Vector2(0, 200), "down" => new Vector2(0, -200),
                    "left" => new Vector2(-200, 0), "right" => new Vector2(200, 0),
                    _ => throw new ArgumentException("swipe up, down, left or right")
                };
                var from = new Vector2(400, 400);
                Engine.MouseDown(from);
                Engine.Frame();
                Engine.MouseUp(from + to);
                Engine.Frame();
                return;
            case "network":
                Application.internetReachability = words[1] == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
                return;
            case "ad":
                if (!Advertisement.End(words[1] == "skipped" ? ShowResult.Skipped : ShowResult.Finished))
                    Console.WriteLine("no ad is showing");
                return;
            case "background":
            case "foreground":
                Engine.ApplicationPause(words[0] == "background");
                Engine.Frame();
                return;
            case "click":
                Click(words[1], words.Length > 2 ? words[2] : null);
                Engine.Frame();
                return;
            case "hit":
            case "leave":
                // The activator volume ahead of the player meets the object first, then the player.
                var other = GameObject.Find(words[1])?.GetComponent<Collider>() ?? throw new ArgumentException("no " + words[1] + " here");
                foreach (var name in new[] { "Activator", "Modi" })
                {
                    var player = GameObject.Find(name).GetComponent<Collider>();
                    if (words[0] == "hit") Engine.TriggerEnter(player, other); else Engine.TriggerExit(player, other);
                }
                Engine.Frame();
                return;
            default:
                Engine.PressKey(Enum.Parse<KeyCode>(words[0]));
                Engine.Frame();
                return;
        }
    }

    /// <summary>A button: calls Class.Method on the loaded scene's component, as the scene wires it.</summary>
    static void Click(string target, string argument)
    {
        var parts = target.Split('.');
        Call(parts[0], parts[1], argument);
        switch (target)
        {
            case "GameplayUIManager.StartGame":
                Call("PlayerControllerScript", "fs1", null);
                Call("Gameplay", "fs1A", null);
                Call("LoadSceneManager", "GenTrack", null);
                break;
            case "HardawareButton.HelpPop": ShowPopup(UnityEngine.Object.FindObjectOfType<HardawareButton>().help); break;
            case "HardawareButton.AboutPop": ShowPopup(UnityEngine.Object.FindObjectOfType<HardawareButton>().about); break;
            case "GamePause.gamePause": UnityEngine.Object.FindObjectOfType<GamePause>().pauseMenu.SetActive(true); break;
            case "GamePause.gameResume": UnityEngine.Object.FindObjectOfType<GamePause>().pauseMenu.SetActive(false); break;
        }
    }

    /// <summary>A menu popup button: shows the popup, stops the loadout animation and pauses the music.</summary>
    static void ShowPopup(GameObject popup)
    {
        popup.SetActive(true);
        GameObject.Find("ModiLoadOut").GetComponent<Animator>().enabled = false;
        GameObject.Find("BGM").GetComponent<AudioSource>().Pause();
    }

    static void Call(string type, string method, string argument)
    {
        var component = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(c => c.GetType().Name == type)
            ?? throw new ArgumentException("no " + type + " in this scene");
        var m = component.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .First(x => x.Name == method && x.GetParameters().Length == (argument == null ? 0 : 1));
        var args = argument == null ? new object[0] : new[] { Convert.ChangeType(argument, m.GetParameters()[0].ParameterType) };
        m.Invoke(component, args);
    }

    static void ShowTexts()
    {
        foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            if (shown.TryGetValue(text, out var before) && before == text.text) continue;
            shown[text] = text.text;
            if (text.text.Length > 0) Console.WriteLine(text.name + ": " + text.text);
        }
    }
}
