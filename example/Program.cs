// A short console program that plays the engine's part. It loads the game's scenes,
// wires each script's inspector references, calls Start, runs frames and presses buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds one scene at a time; Load makes new script instances, so static fields such as the
/// scriptDatas values keep what earlier scenes left.
/// </summary>
public class Engine
{
    // Each scene's scripts, in the order their Start runs.
    static readonly Dictionary<string, Type[]> scenes = new Dictionary<string, Type[]>
    {
        ["sceneKarakter"] = new[] { typeof(script_karakter), typeof(scriptKarakterCreator) },
        ["sceneMain"] = new[] { typeof(scriptDatas), typeof(scriptHUD), typeof(scriptMain), typeof(scriptSetScene), typeof(Notification), typeof(reklam) },
        ["sceneEat"] = new[] { typeof(scriptHUD), typeof(scriptEat), typeof(scriptSetScene) },
        ["sceneBarber"] = new[] { typeof(scriptHUD), typeof(scriptSetScene) },
        ["sceneSupplement"] = new[] { typeof(scriptHUD), typeof(scriptSetScene) },
    };

    static Engine()
    {
        // The five training scenes share one script list; only the digit ending the name differs,
        // and Load turns it into the clip name.
        for (int i = 1; i <= 5; i++)
            scenes["sceneTrain" + i] = new[] { typeof(scriptHUD), typeof(script_karakter), typeof(script_train2), typeof(scriptSetScene) };
    }

    // The banner images wait hidden until reklam turns one on.
    static readonly string[] hidden = { "image0", "image1", "image2", "image3" };

    public string scene;
    public List<MonoBehaviour> components;
    public Dictionary<string, GameObject> objects;

    public void Load(string name)
    {
        scene = name;
        objects = new Dictionary<string, GameObject>();
        var root = new GameObject(name);
        // "sceneTrain3" gives "train3"; every scene computes it, but only string fields and
        // script_train2's Animation use it.
        string clip = "train" + name.Substring(name.Length - 1);
        // All scripts sit on one root object, and Call, and so Start, visits them in this list's
        // order.
        components = scenes[name].Select(type => (MonoBehaviour)root.AddComponent(type)).ToList();
        foreach (var component in components)
        {
            if (component is script_train2) ((Animation)root.AddComponent(typeof(Animation))).AddClip(clip);
            foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.FieldType == typeof(string)) { field.SetValue(component, clip); continue; }
                // Public string fields get the clip name above; of the rest, only GameObject and
                // Component fields are wired and others keep their defaults.
                if (field.FieldType != typeof(GameObject) && !typeof(Component).IsAssignableFrom(field.FieldType)) continue;
                // Objects are keyed by field name, so same-named fields in different scripts of a
                // scene share one object.
                if (!objects.TryGetValue(field.Name, out var wired))
                {
                    wired = objects[field.Name] = new GameObject(field.Name);
                    // A Button's object gets an Image first, which also turns its transform into a
                    // RectTransform.
                    if (field.FieldType == typeof(Button)) wired.AddComponent(typeof(Image));
                    if (field.FieldType != typeof(GameObject)) wired.AddComponent(field.FieldType);
                    wired.SetActive(!hidden.Contains(field.Name));
                }
                // A component field takes the first component that fits its type; a Button object
                // holds an Image and then a Button, and the Button is picked.
                field.SetValue(component, field.FieldType == typeof(GameObject) ? wired : wired.components.First(field.FieldType.IsInstanceOfType));
            }
        }
        // Start runs only after every script is wired, and Settle then follows at once any
        // LoadLevel made during Start.
        Call("Start");
        Settle();
    }

    /// <summary>Presses the button that calls this public method of a script in the scene; false when none does.</summary>
    public bool Press(string button)
    {
        foreach (var component in components)
        {
            // Only public parameterless methods declared on the script's own class count as
            // buttons; the first script in scene order that has one wins.
            var method = component.GetType().GetMethod(button, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            if (method == null) continue;
            method.Invoke(component, null);
            Settle();
            return true;
        }
        return false;
    }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Each frame calls FixedUpdate then Update on every script; a LoadLevel during these
            // frames takes effect only after the last one.
            Call("FixedUpdate");
            Call("Update");
        }
        Settle();
    }

    void Call(string message)
    {
        foreach (var component in components)
            component.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(component, null);
    }

    // Loads the scene that Application.LoadLevel asked for, once the call that asked has returned.
    void Settle()
    {
        string next = Application.pendingLevel;
        // Cleared before Load, so the Settle nested in that Load sees only a request from the new
        // scene's Start instead of loading the same scene again without end.
        Application.pendingLevel = null;
        if (next != null) Load(next);
    }

    /// <summary>
    /// Throws when no field of that name was wired in the current scene; gives null when the object
    /// lacks that component.
    /// </summary>
    public T Get<T>(string name) where T : Component => objects[name].GetComponent<T>();

    /// <summary>What a player sees: a line per wired object.</summary>
    public string Screen()
    {
        var screen = new StringBuilder("== " + scene + "\n");
        foreach (var wired in objects.Values)
        {
            var p = wired.transform.localPosition;
            screen.Append($"{wired.name}: pos ({p.x}, {p.y})");
            foreach (var component in wired.components)
            {
                if (component is Text text) screen.Append($" text \"{text.text}\"");
                if (component is Image image && image.sprite != null) screen.Append(" sprite " + image.sprite.name);
                if (component is Graphic graphic) screen.Append($" size {graphic.rectTransform.sizeDelta.x}x{graphic.rectTransform.sizeDelta.y} alpha {graphic.color.a}");
                // Buttons report interactable instead of enabled; other behaviours are marked only
                // when disabled.
                if (component is Button button) screen.Append(button.interactable ? " interactable" : " not interactable");
                else if (component is Behaviour behaviour && !behaviour.enabled) screen.Append(" disabled");
            }
            screen.Append(wired.active ? "\n" : " inactive\n");
        }
        return screen.ToString();
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        var engine = new Engine();
        // A scene named on the command line wins; otherwise a saved firststart of 1 opens
        // sceneMain, and any other value, including 0 for a missing key, opens sceneKarakter.
        engine.Load(args.Length > 0 ? args[0] : PlayerPrefs.GetInt("firststart") == 1 ? "sceneMain" : "sceneKarakter");
        Console.Write(engine.Screen());
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ');
            // "frames 10" runs ten frames; any other line is taken as a button named by its first
            // word, and "frames" with a bad count falls through to that search.
            if (words[0] == "frames" && words.Length == 2 && int.TryParse(words[1], out int count)) engine.Frames(count);
            else if (!engine.Press(words[0]))
            {
                Console.WriteLine($"no button of {engine.scene} calls {line.Trim()}");
                continue;
            }
            Console.Write(engine.Screen());
        }
    }
}
