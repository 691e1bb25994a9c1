/*
 * Builds each scene's objects in code, as a scene file would: every script on its own object, created
 * inactive, its public fields filled as the Inspector would, then activated so that Awake sees them.
 * A field left null gets the scene's object of that name (made on first use, so fields of one name
 * share it), an array as many entries as its readers index, a field of a script's type that scene's
 * script. Every object stands at its own place and carries the engine parts the scripts look up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
    /// <summary>
    /// Position is the build index: the host loads scene 0 first, and loadingbar loads index 6,
    /// level; LoadScene by name looks the index up here. "empty" has no case in Build, so it gets
    /// no objects.
    /// </summary>
    public static readonly string[] buildList = { "splash", "Mainmenu", "levelselection", "store", "Loading", "empty", "level" };

    // Objects that a scene file would hold hidden until a script shows them.
    static readonly HashSet<string> hidden = new HashSet<string> {
        "pausedialogs", "faileddialogs", "completedialogs", "timeupimg", "watchvideo", "selectcarcontrol", "gamecontrolls",
        "animationcamera", "alertFuel", "Vipjia", "White", "Black", "xxxx", "RightSt", "Nextbtn", "Selectbtn", "lockpanel",
        "GuankaYes", "Gift_Buy_obj", "gift_buy_obj", "Gift_Begin_obj", "settingpanel", "quitdialog" };
    /// <summary>
    /// Keyed by field name, not by script: any array field with one of these names gets that
    /// length, and every other array gets four. lockimges also sets how many lock objects
    /// levelselection makes, named the way Fill names entries, so Fill finds them.
    /// </summary>
    static readonly Dictionary<string, int> arraySizes = new Dictionary<string, int> {
        { "lockimges", 7 }, { "levelspoints", 23 }, { "target", 6 }, { "destinations", 3 } };
    /// <summary>
    /// A Material entry takes colours[index % 4], so materials[5] is green.
    /// </summary>
    static readonly Color[] colours = { Color.red, Color.green, Color.yellow, Color.blue };
    /// <summary>
    /// Indexed by level from 1 to 8, so entry 0 is never read; level 6's count is skipped, because
    /// its points are scripts.
    /// </summary>
    static readonly int[] levelPoints = { 0, 1, 2, 3, 4, 5, 3, 3, 3 };

    /// <summary>
    /// Maps names to objects for the current scene only; every Build replaces it, so objects from
    /// an earlier scene are never reused by name.
    /// </summary>
    static Dictionary<string, GameObject> made;
    static List<MonoBehaviour> scripts;
    /// <summary>
    /// Holds only scripts added as active; those added inactive stay hidden until a script shows
    /// them.
    /// </summary>
    static List<GameObject> shown;
    /// <summary>
    /// Counts the objects made in this scene; Obj turns the count into a position.
    /// </summary>
    static int placed;

    public static void Install()
    {
        EngineHost.scenes = buildList;
        // Removing first keeps Loaded registered only once if Install runs again; a double
        // registration would build each scene twice.
        SceneManager.sceneLoaded -= Loaded;
        SceneManager.sceneLoaded += Loaded;
    }

    static void Loaded(Scene scene, LoadSceneMode mode)
    {
        Console.WriteLine("scene: " + scene.name);
        Build(scene.name);
    }

    public static void Build(string scene)
    {
        made = new Dictionary<string, GameObject>();
        scripts = new List<MonoBehaviour>();
        shown = new List<GameObject>();
        placed = 0;
        switch (scene)
        {
            case "splash":
                Add<Jump>();
                break;
            case "Mainmenu":
                // ThreePanel and Board start hidden; ThreePanel lies under Canvas, so it shows
                // only while Canvas is active too.
                Obj("ThreePanel", false, Obj("Canvas"));
                Obj("Board", false);
                MainMenuScript menu = Add<MainMenuScript>();
                // The toggle is made here rather than by Fill, so its change can be wired to
                // soundOnOffAction; the field is then not null, and Fill leaves it.
                menu.soundOnOffToggle = Obj("soundOnOffToggle").AddComponent<UnityEngine.UI.Toggle>();
                menu.soundOnOffToggle.onValueChanged.AddListener(on => menu.soundOnOffAction());
                Add<Admanager>(); Add<VIPbuy>(); Add<OnClick>(); Add<CloseBtn>(); Add<BaiBaoHide>();
                Add<HeiBaoHide>(); Add<Shisss>(); Add<xinchuang>(); Add<ADScore>();
                break;
            case "levelselection":
                // The lock images lie under Aaaaa, which a buyer's level selection hides.
                GameObject locks = Obj("Aaaaa");
                for (int i = 0; i < arraySizes["lockimges"]; i++)
                    Obj("lockimges[" + i + "]", true, locks);
                Add<levelselection>(); Add<Admanager>(); Add<VIPbuy>(); Add<ADLevel>(); Add<xinchuang1>(); Add<guanka>();
                break;
            case "store":
                Add<StoreControl>(); Add<Admanager>(); Add<VIPbuy>(); Add<ADSkin>(); Add<xianchuang2>();
                break;
            case "Loading":
                Add<loadingbar>();
                break;
            case "level":
                BuildLevel();
                break;
        }
        // Fill runs only after every script of the scene exists, so a field of a script's type
        // also finds a script added after its own.
        foreach (MonoBehaviour s in scripts)
            Fill(s);
        foreach (GameObject g in shown)
            g.SetActive(true);
    }

    static void BuildLevel()
    {
        LevelManager manager = Add<LevelManager>();
        manager.gameObject.AddComponent<freemodepoints>();
        Add<RCCCarControllerV2>(); Add<missioncomplete>(); Add<VIPbuy>(); Add<GameTimerPanelView>(); Add<shijian>(); Add<ADCamera>();
        Add<LookAtBehaviour>(); Add<truckFuell>(); Add<steeringback>(); Add<slider>(); Add<LookAtCameraBehaviour>(); Add<ScrollBehaviour>();
        Add<waypoints>(); Add<waypointstraffic>(); Add<moveright>();
        // Make supplies only materials, clips, objects and parts, so a vector or number field
        // keeps the value set here.
        Add<RotateBehaviour>().RotationAmount = new Vector3(0, 90, 0);
        Add<movetowards>().speed = 10;
        // Named pickupbtn, so the pickupbtn fields of the point scripts resolve to this object
        // through made; it stays inactive until a point's trigger shows it.
        Add<pickupgarbage>("pickupbtn", false);
        // Tagged so that Camera.main finds it.
        Obj("maincamera").AddComponent<Camera>().gameObject.tag = "MainCamera";
        Obj("Terrain").AddComponent<Terrain>();
        Obj("TimerADBlack", false, Obj("Dialogues"));
        // Made active because GameObject.Find, which skips inactive objects, reaches them by name.
        for (int n = 1; n <= 3; n++)
            Obj("Animation-l6p" + n);
        for (int level = 1; level <= 8; level++)
        {
            GameObject parent = Obj("level" + level, false);
            // A level's first point is shown; the later ones wait for the point before them.
            for (int point = 1; point <= levelPoints[level] && level != 6; point++)
                Obj("level" + level + "p" + point, point == 1, parent);
        }
        GameObject level6 = made["level6"];
        colliderscriptl6p1 first = Add<colliderscriptl6p1>("level6p1", true, level6);
        // Set before Fill, so these fields keep the script's own object rather than the object
        // Fill would give by name (for level6, the hidden parent).
        first.level6 = first.gameObject;
        colliderscriptl6p2 second = Add<colliderscriptl6p2>("level6p2", false, level6);
        second.point1 = second.gameObject;
        colliderscriptl6p3 third = Add<colliderscriptl6p3>("level6p3", false, level6);
        third.point3 = third.gameObject;
        // Named lastpoint, so the lastpoint fields resolve to it.
        Add<trashthrow>("lastpoint", false);
    }

    static GameObject Obj(string name, bool active = true, GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        g.SetActive(active);
        g.transform.parent = parent?.transform;
        // Each object steps 2.4 radians round a spiral whose radius grows by 0.1, so no two
        // objects share a place: the first (placed 1, radius 5.1) stands at about (-3.76, 0,
        // 3.45).
        double angle = 2.4 * ++placed, radius = 5 + 0.1 * placed;
        g.transform.position = new Vector3((float)(radius * Math.Cos(angle)), 0, (float)(radius * Math.Sin(angle)));
        // Every object carries all these parts, so a script's GetComponent for any of them
        // succeeds without Fill.
        g.AddComponent<Renderer>(); g.AddComponent<Animator>(); g.AddComponent<Animation>(); g.AddComponent<AudioSource>();
        g.AddComponent<Rigidbody>(); g.AddComponent<Collider>(); g.AddComponent<UnityEngine.UI.Image>();
        // A second object with the same name replaces the first in made, so later lookups by that
        // name find the newer one.
        made[name] = g;
        return g;
    }

    static T Add<T>(string name = null, bool active = true, GameObject parent = null) where T : MonoBehaviour, new()
    {
        // The object is always created inactive, so AddComponent below does not wake the script
        // yet.
        GameObject g = Obj(name ?? typeof(T).Name, false, parent);
        if (active)
            shown.Add(g);
        T script = g.AddComponent<T>();
        scripts.Add(script);
        return script;
    }

    static void Fill(MonoBehaviour script)
    {
        // Because of DeclaredOnly, public fields inherited from a script's base class are not
        // filled.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            object value = field.GetValue(script);
            if (field.FieldType.IsArray)
            {
                Type element = field.FieldType.GetElementType();
                // An array the script already has keeps its length; only null entries are filled,
                // each named by field and index, such as lockimges[0].
                Array array = (Array)value ?? Array.CreateInstance(element, arraySizes.TryGetValue(field.Name, out int size) ? size : 4);
                for (int i = 0; i < array.Length; i++)
                    array.SetValue(array.GetValue(i) ?? Make(element, field.Name + "[" + i + "]", i), i);
                field.SetValue(script, array);
            }
            else if (value == null)
                field.SetValue(script, Make(field.FieldType, field.Name, 0));
        }
    }

    static object Make(Type type, string name, int index)
    {
        if (type == typeof(Material))
            return new Material { name = name, color = colours[index % colours.Length] };
        if (type == typeof(AudioClip))
            return new AudioClip { name = name };
        // Other reference types, such as string or Texture2D, stay null.
        if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
            return null;
        // A script of the scene wins over a named object: every field of that type, whatever its
        // name, gets the first such script in the order they were added.
        object script = scripts.FirstOrDefault(type.IsInstanceOfType);
        if (script != null)
            return script;
        // A new object takes the field's name and starts active unless that name is in hidden.
        GameObject g = made.TryGetValue(name, out GameObject old) ? old : Obj(name, !hidden.Contains(name));
        if (type == typeof(GameObject))
            return g;
        // The type is known only at run time, so the generic GetComponent and AddComponent are
        // called by reflection; a part already on the object, such as the Renderer that Obj adds,
        // is returned rather than added twice.
        object part = typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(type).Invoke(g, null);
        return part ?? typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(g, null);
    }
}
