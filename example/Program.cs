/*
 * The start: a console host that does the engine player's part. It loads the splash scene, runs
 * frames of 0.02 s and reads one command a line from standard input until its end or
 * Application.Quit. It starts as a fresh install with nothing bought and writes no PlayerPrefs key.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public const float frame = 0.02f;

    // The buttons that the scripts show and hide, by the method they are wired to.
    static readonly Dictionary<string, string> buttons = new Dictionary<string, string> {
        { "StoreControl.select", "Selectbtn" }, { "StoreControl.Nextbuttonpressed", "Nextbtn" } };

    public static void Main()
    {
        Scenes.Install();
        SceneManager.LoadScene(0);
        EngineHost.Frame(frame);
        string line;
        while (!EngineHost.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>Runs one player command: wait, key, click, call, enter, leave or show.</summary>
    public static void Run(string line)
    {
        try
        {
            Command(line);
        }
        catch (Exception e)
        {
            // A script's exception is logged and the game goes on, as in Unity.
            Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
            Console.WriteLine(inner.GetType().Name + ": " + inner.Message);
        }
    }

    static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        string[] member = words.Length > 1 ? words[1].Split('.') : new string[0];
        MonoBehaviour script = member.Length > 0 ? Script(member[0]) : null;
        if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            for (int i = 0; i < Math.Round(seconds / frame) && !EngineHost.quit; i++)
                EngineHost.Frame(frame);
        }
        else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key))
            EngineHost.Press(key);
        else if (words[0] == "click" && member.Length == 2 && script?.GetType().GetField(member[1])?.GetValue(script) is Selectable held)
        {
            // A script kept from an earlier scene holds that scene's destroyed control: press this scene's of that name.
            Selectable control = held != null ? held : UnityEngine.Object.FindObjectsOfType<Selectable>().FirstOrDefault(c => c.name == member[1]);
            if (control == null || !control.gameObject.activeInHierarchy)
                Console.WriteLine(words[1] + " is not shown");
            else if (control is Toggle toggle)
                toggle.isOn = !toggle.isOn;
            else
                ((Button)control).onClick.Invoke();
        }
        else if (words[0] == "call" && member.Length == 2 && script != null && (words.Length == 2 || int.TryParse(words[2], out _))
            && Method(script, member[1], words.Length - 2) is MethodInfo method)
        {
            if (buttons.TryGetValue(words[1], out string field) && !((GameObject)script.GetType().GetField(field).GetValue(script)).activeInHierarchy)
                Console.WriteLine(field + " is not shown");
            else
                method.Invoke(script, words.Length == 3 ? new object[] { int.Parse(words[2]) } : null);
        }
        else if ((words[0] == "enter" || words[0] == "leave") && words.Length == 3 && script != null)
            Trigger(script, words[2], words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit");
        else if (words[0] == "show" && words.Length == 1)
            Show();
        else
            Console.WriteLine("unknown command or name: " + line);
    }

    // The scene's script of that type, an active one first.
    static MonoBehaviour Script(string type)
    {
        return UnityEngine.Object.FindObjectsOfType<MonoBehaviour>(true).Where(b => b.GetType().Name == type)
            .OrderBy(b => !b.gameObject.activeInHierarchy).FirstOrDefault();
    }

    static MethodInfo Method(MonoBehaviour script, string name, int args)
    {
        return script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(m => m.Name == name
            && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(args == 1 ? new[] { typeof(int) } : Type.EmptyTypes));
    }

    // What enters is the scene object of that name, else a collider with that tag.
    static void Trigger(MonoBehaviour script, string what, string message)
    {
        GameObject other = UnityEngine.Object.FindObjectsOfType<GameObject>(true).FirstOrDefault(g => g.name == what);
        GameObject tagged = other == null ? new GameObject(what) { tag = what } : null;
        Collider collider = (other ?? tagged).GetComponent<Collider>() ?? tagged.AddComponent<Collider>();
        if (!script.gameObject.activeInHierarchy)
            Console.WriteLine(script.GetType().Name + " is not active");
        script.gameObject.SendMessage(message, collider);
        if (tagged != null)
            UnityEngine.Object.Destroy(tagged);
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", time scale " + Time.timeScale);
        foreach (GameObject g in UnityEngine.Object.FindObjectsOfType<GameObject>())
        {
            Text text = g.GetComponent<Text>();
            Console.WriteLine("  " + g.name + (text != null ? ": " + text.text : ""));
        }
    }
}
