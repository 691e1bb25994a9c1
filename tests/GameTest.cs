/*
 * Gives every test class one base: the constructor starts each test from a fresh install, and Load
 * opens a scene, runs one engine frame and then feeds string commands to Program.Run in order.
 * Lookups include inactive objects, so hidden UI can be found and checked with activeInHierarchy.
 * Parallel runs are turned off because Fresh and the helpers work on static state that all tests
 * share.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The one helper: a fresh install for each test, the example's scenes, and the player's commands.
public abstract class GameTest
{
    protected GameTest() { Fresh(); }

    protected static void Fresh()
    {
        EngineHost.Reset();
        // These static fields outlive a scene and a test, so they are cleared before the scenes
        // are installed again.
        loadingbar.Hei = loadingbar.Shang = null;
        loadingbar.i = 0;
        pickupgarbage.checkanimation = false;
        Scenes.Install();
    }

    protected static void Load(string scene, params string[] commands)
    {
        SceneManager.LoadScene(scene);
        EngineHost.Frame(Program.frame);
        Run(commands);
    }

    // The level scene with steering chosen, past the fuel alert that pauses once after ten seconds.
    protected static void Drive(int level)
    {
        Set("levels", level);
        Load("level", "wait 0.1", "call LevelManager.steering", "wait 10.1", "call truckFuell.closeAlert");
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
    }

    protected static T Get<T>() where T : Object { return Object.FindObjectOfType<T>(true); }
    /// <summary>
    /// First throws when no GameObject has that name, so a misspelt name fails the test here.
    /// </summary>
    protected static GameObject Obj(string name) { return Object.FindObjectsOfType<GameObject>(true).First(g => g.name == name); }
    protected static bool Shown(string name) { return Obj(name).activeInHierarchy; }
    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }
    protected static List<string> Calls { get { return AndroidJavaObject.calls; } }
    protected static void Set(string key, int value) { PlayerPrefs.SetInt(key, value); }
    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
}
