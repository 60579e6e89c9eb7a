// The start: plays the engine's part for the scripts of src/, one press per token, and prints what
// came of each. Usage: dotnet run --project example -- TOKEN... (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// A point inside the button's GUITexture.
    /// </summary>
    public static readonly Vector2 onButton = new Vector2(50, 25);

    static readonly string[] menuButtons = { "QuickPlay", "tournament", "setting", "hellp", "more" };

    public static void Main(string[] args)
    {
        bool open = false;
        foreach (string token in args)
        {
            string[] pref = token.Split('=');
            if (token == "open")
            {
                open = true;
            }
            else if (pref.Length == 2)
            {
                PlayerPrefs.SetInt(pref[0], int.Parse(pref[1]));
            }
            else
            {
                Console.WriteLine("> " + token);
                Print(Press(token, open));
                open = false;
            }
        }
    }

    /// <summary>
    /// One press, script[.button][:click|:touch|:escape]: a new scene, Awake, Start, one Update,
    /// then the input. Any other input (none) sends nothing more.
    /// </summary>
    public static MonoBehaviour Press(string token, bool open)
    {
        string[] parts = token.Split(':');
        string[] names = parts[0].Split('.');
        MonoBehaviour script = Build(names[0], names.Length > 1 ? names[1] : "none", open);
        GameObject button = script.gameObject;
        button.SendMessage("Awake");
        button.SendMessage("Start");
        button.SendMessage("Update");
        switch (parts.Length > 1 ? parts[1] : "click")
        {
            case "click":
                button.SendMessage("OnMouseEnter");
                button.SendMessage("OnMouseUp");
                break;
            case "touch":
                Tap(button, onButton);
                break;
            case "escape":
                Escape(button);
                break;
        }
        return script;
    }

    /// <summary>
    /// A new scene on the desktop: the ad objects, the five menu buttons, and one button holding the
    /// script, its window objects shown when open, its textures and clip blank.
    /// </summary>
    public static MonoBehaviour Build(string scriptName, string buttonName, bool open)
    {
        GameObject.ClearScene();
        Application.platform = RuntimePlatform.LinuxPlayer;
        Application.loadedLevelName = null;
        Application.openedURL = null;
        Application.quitRequested = false;
        new GameObject("admob").AddComponent<AdmobStandIn>();
        new GameObject("Ads").AddComponent<AdsStandIn>();
        foreach (string menuButton in menuButtons)
            new GameObject("mainmenu/abtn_" + menuButton).AddComponent<Animation>();
        GameObject button = new GameObject(scriptName);
        button.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 50);
        button.AddComponent<AudioSource>();
        MonoBehaviour script = (MonoBehaviour)button.AddComponent(typeof(splash).Assembly.GetType(scriptName, true));
        foreach (FieldInfo field in script.GetType().GetFields())
        {
            if (field.Name == "btn" && buttonName != "none")
                field.SetValue(script, Enum.Parse(field.FieldType, buttonName));
            else if (field.FieldType == typeof(Texture2D))
                field.SetValue(script, new Texture2D { name = field.Name });
            else if (field.FieldType == typeof(AudioClip))
                field.SetValue(script, new AudioClip { name = field.Name });
        }
        foreach (FieldInfo window in Windows(script))
            window.SetValue(script, new GameObject(window.Name) { active = open });
        return script;
    }

    /// <summary>
    /// A tap as on an Android phone: a frame with a touch Began on the button, then one with it
    /// Ended at end.
    /// </summary>
    public static void Tap(GameObject button, Vector2 end)
    {
        Application.platform = RuntimePlatform.Android;
        Frame(button, TouchPhase.Began, onButton);
        Frame(button, TouchPhase.Ended, end);
    }

    /// <summary>
    /// One frame with one touch: the mouse messages Unity simulates from it, then Update.
    /// </summary>
    public static void Frame(GameObject button, TouchPhase phase, Vector2 position)
    {
        Input.touches = new Touch[] { new Touch { phase = phase, position = position } };
        if (phase == TouchPhase.Began)
        {
            button.SendMessage("OnMouseEnter");
        }
        else
        {
            button.SendMessage("OnMouseUp");
            button.SendMessage("OnMouseExit");
        }
        button.SendMessage("Update");
        Input.touches = new Touch[0];
    }

    /// <summary>
    /// One frame with the Escape key (Android's back key) down.
    /// </summary>
    public static void Escape(GameObject button)
    {
        Input.keysDown.Add(KeyCode.Escape);
        button.SendMessage("Update");
        Input.keysDown.Clear();
    }

    /// <summary>
    /// The script's GameObject fields but ads, which the script finds itself.
    /// </summary>
    static IEnumerable<FieldInfo> Windows(MonoBehaviour script)
    {
        return script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && f.Name != "ads");
    }

    static void Print(MonoBehaviour script)
    {
        AdmobStandIn admob = GameObject.Find("admob").GetComponent<AdmobStandIn>();
        AdsStandIn ads = GameObject.Find("Ads").GetComponent<AdsStandIn>();
        Console.WriteLine("  scene loaded: " + (Application.loadedLevelName ?? "-"));
        Console.WriteLine("  URL opened: " + (Application.openedURL ?? "-"));
        Console.WriteLine("  quit: " + (Application.quitRequested ? "yes" : "no"));
        Console.WriteLine("  admob: " + admob.requested + " interstitial requested, " + admob.shown + " shown; Ads: " + ads.shown + " ShowAd");
        foreach (FieldInfo window in Windows(script))
            Console.WriteLine("  " + window.Name + ": " + (((GameObject)window.GetValue(script)).active ? "shown" : "hidden"));
        Console.WriteLine("  texture: " + Name(script.guiTexture.texture));
        Console.WriteLine("  sound: " + Name(script.audio.lastPlayed));
        Console.WriteLine("  Time.timeScale: " + Time.timeScale);
        Console.WriteLine("  PlayerPrefs: " + string.Join(" ", PlayerPrefs.saved.Select(p => p.Key + "=" + p.Value)));
    }

    static string Name(UnityEngine.Object asset)
    {
        return asset ? asset.name : "-";
    }
}
