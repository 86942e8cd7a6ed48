// Plays Unity's part: builds the two scenes as their files would, and turns typed commands into
// button clicks, touches and frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Set by Application.quitting, which the stub raises from Application.Quit, so the loop ends after
// the command that quits as well as at the end of input.
bool quit = false;
Application.quitting += () => quit = true;
Host.Start();
string line;
while (!quit && (line = Console.ReadLine()) != null) Host.Run(line);

public static class Host
{
    // Assets outlive scene loads
    public static readonly PlayerData Player1 = ScriptableObject.CreateInstance<PlayerData>(), Player2 = ScriptableObject.CreateInstance<PlayerData>();
    /// <summary>
    /// Numbered from 1 in list order, so Hats[i] backs the menu object Hat(i + 1): Cap is hat 1 and
    /// Crown is hat 4.
    /// </summary>
    public static readonly HatData[] Hats = new[] { ("Cap", "Red"), ("Top Hat", "Tall"), ("Beret", "Flat"), ("Crown", "Gold") }
        .Select((hat, i) =>
        {
            var data = ScriptableObject.CreateInstance<HatData>();
            (data.visual, data.name, data.description, data.number) = (new Sprite { name = "Blank" }, hat.Item1, hat.Item2, i + 1);
            return data;
        }).ToArray();
    /// <summary>
    /// Maps the word after click to a handler of the loaded scene; each builder clears it first, so
    /// buttons of the scene just left stop answering.
    /// </summary>
    private static readonly Dictionary<string, Action> buttons = new();
    /// <summary>
    /// Kept between commands, so a release ends the touch where the last touch or move put it.
    /// </summary>
    private static Vector2 finger;

    public static void Start()
    {
        SceneManager.scenes["MainMenu"] = BuildMainMenu;
        SceneManager.scenes["GameScene"] = BuildGameScene;
        SceneManager.LoadScene("MainMenu");
        // Runs Start and the first Update of the menu's components, which LoadScene has already
        // woken.
        Engine.Frame();
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # do nothing, so command scripts can carry notes; an
        // unknown first word falls through every branch below and is ignored too.
        if (words.Length == 0 || words[0].StartsWith('#')) return;
        // Read before the frame below so the touch carries it; a missing or non-numeric coordinate
        // throws.
        if (words[0] is "touch" or "move") finger = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
        // A click calls its handler at once and runs no frame, so effects that wait for Update
        // show only at the next command that runs frames.
        if (words[0] == "click" && buttons.TryGetValue(words[1], out var press)) press();
        else if (words[0] == "click") Console.WriteLine("No button " + words[1]);
        else if (words[0] is "touch" or "move" or "release")
            Engine.Frame(new Touch(finger, words[0] == "touch" ? TouchPhase.Began : words[0] == "move" ? TouchPhase.Moved : TouchPhase.Ended));
        else if (words[0] == "wait") for (int i = int.Parse(words[1]); i > 0; i--) Engine.Frame();
        else if (words[0] == "show") Show(words.Length > 1 ? words[1] : null);
    }

    private static void Show(string name)
    {
        Console.WriteLine($"time {Time.time:F2}, scale {Time.timeScale:F2}");
        foreach (var o in SceneManager.objects.Where(o => o.activeSelf && (name == null || o.name == name)))
        {
            Console.WriteLine($"{o.name} {o.transform.position}");
            foreach (var c in o.GetComponents<Component>()) Console.WriteLine($"  {c.GetType().Name}: {Fields(c)}");
        }
    }

    /// <summary>
    /// Keeps public and [SerializeField] instance fields but drops those declared on Component or
    /// Object, so a script prints enabled but not name or gameObject.
    /// </summary>
    private static string Fields(object o) => string.Join(", ", o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
        .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.DeclaringType.IsAssignableFrom(typeof(Component)))
        .Select(f => $"{f.Name} {Value(f.GetValue(o))}"));

    /// <summary>
    /// Case order matters: assets match before the general Object case so their fields expand, and
    /// components before it so they print their object's name, as AddComponent never sets a
    /// component's own name.
    /// </summary>
    private static string Value(object v) => v switch
    {
        null => "null",
        ScriptableObject asset => "{" + Fields(asset) + "}",
        Component c => c.gameObject.name,
        UnityEngine.Object o => o.name,
        Array a => "[" + string.Join(", ", a.Cast<object>().Select(Value)) + "]",
        _ => v.ToString()
    };

    /// <summary>
    /// Every GameObject joins SceneManager.objects when constructed, so each call here belongs to
    /// the scene being built.
    /// </summary>
    private static GameObject Add(string name, Vector3 position = default, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = position;
        return o;
    }

    // Serialized private fields, as the scene file sets them
    private static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    private static void BuildMainMenu()
    {
        buttons.Clear();
        // At z -10 with no rotation, the camera looks along +z at the hats' plane, 192 screen
        // pixels to a world unit.
        var camera = Add("Main Camera", new Vector3(0, 0, -10), "MainCamera");
        camera.AddComponent<Camera>();
        var panel = Add("HatInfoPanel");
        var info = Add("HatInfo").AddComponent<HatInfo>();
        Set(info, "hatSprite", panel.AddComponent<Image>());
        Set(info, "hatName", Add("HatName").AddComponent<Text>());
        Set(info, "hatDescription", Add("HatDescription").AddComponent<Text>());
        Set(info, "hatInfoPanel", panel);
        // Hidden only after its parts are wired; GameObject.Find skips it while hidden.
        panel.SetActive(false);
        camera.AddComponent<Dragging>().hatInfoPanel = panel;
        // x is -1 for even i and 1 for odd, y is 2 for the first two and -2 after, so Hat1 sits at
        // (-1, 2) and Hat4 at (1, -2).
        var hats = Hats.Select((data, i) => Add("Hat" + (i + 1), new Vector3(i % 2 * 2 - 1, i < 2 ? 2 : -2, 0), "Cube")).ToArray();
        for (int i = 0; i < hats.Length; i++)
        {
            hats[i].AddComponent<BoxCollider>();
            var rotate = hats[i].AddComponent<RotateHat>();
            Set(rotate, "camera", camera);
            var others = hats.Where(h => h != hats[i]).ToArray();
            (rotate.hat1, rotate.hat2, rotate.hat3) = (others[0], others[1], others[2]);
            (rotate.hatInfoPanel, rotate.hatData) = (panel, Hats[i]);
            buttons["hat" + (i + 1)] = rotate.ChangeBool;
        }
        var menu = Add("Menu").AddComponent<MainMenu>();
        buttons["play"] = menu.LaunchParty;
        buttons["quit"] = menu.QuitGame;
    }

    private static void BuildGameScene()
    {
        buttons.Clear();
        var view = Add("Main Camera", new Vector3(0, 10, 0), "MainCamera");
        // Pitched 90 degrees about x, so the camera at y 10 looks straight down and screen up maps
        // to world +z.
        view.transform.rotation = Quaternion.Euler(90, 0, 0);
        var managers = Add("Managers");
        managers.AddComponent<PaletManager>();
        Set(managers.AddComponent<ParticlesManager>(), "particles", new[] { "SparkBlue", "SparkRed", "ChargeBlue", "ChargeRed" }.Select(name =>
        {
            var prefab = new GameObject(name);
            prefab.SetActive(false); // Prefabs are assets, not in the scene
            return prefab;
        }).ToArray());
        var audio = managers.AddComponent<AudioManager>();
        Set(audio, "source2D", managers.AddComponent<AudioSource>());
        Set(audio, "clips", new[] { "Impact", "Jump", "Scratch_Court", "Realease_hat_med" }.Select(n => new AudioClip { name = n }).ToArray());
        Set(managers.AddComponent<PostProcessManager>(), "chromaticAberration", view.AddComponent<ChromaticAberration>());
        managers.AddComponent<SlowMotionManager>();
        var players = managers.AddComponent<PlayerManager>();
        (players.player1, players.player2) = (Player1, Player2);
        // A 100 by 100 slab whose top face is at y -0.5, below the 0.2-thick palets at y 0, so it
        // never overlaps them.
        Add("Ground", new Vector3(0, -1, 0), "Ground").AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
        var palet = AddPalet("Palet", Vector3.zero);
        palet.tag = "Player";
        var slingshot = palet.AddComponent<PlayerControllerSlingshot>();
        (slingshot.camera, slingshot.arrow) = (view.AddComponent<Camera>(), Add("Arrow"));
        Add("ArrowHead").AddComponent<MeshRenderer>().transform.parent = slingshot.arrow.transform;
        palet.AddComponent<LineRenderer>();
        palet.AddComponent<Broom>();
        // Starts disabled, since it passes the turn whenever the palet's velocity is zero and
        // would otherwise do so on the first frame.
        palet.AddComponent<DetectIfVelocityIsInferiorAt0>().enabled = false;
        var ice = Add("Ice", new Vector3(0, 0, 2)).AddComponent<BoxCollider>();
        (ice.size, ice.isTrigger) = (new Vector3(2, 0.2f, 0.5f), true);
        ice.gameObject.AddComponent<Ice>();
        // Four units ahead; with drag 1 it keeps 1 - 1/60 of its speed each frame at full time
        // scale.
        AddPalet("Target", new Vector3(0, 0, 4)).GetComponent<Rigidbody>().drag = 1;
        Add("Obstacle", new Vector3(0, 0, 25)).AddComponent<ObsJumpable>();
        buttons["menu"] = Add("Menu").AddComponent<MainMenu>().BackToMainMenu;
    }

    private static GameObject AddPalet(string name, Vector3 position)
    {
        var palet = Add(name, position);
        var body = palet.AddComponent<Rigidbody>();
        palet.AddComponent<BoxCollider>().size = new Vector3(1, 0.2f, 1);
        var script = palet.AddComponent<Palet>();
        Set(script, "rb", body);
        Set(script, "strenght", 100f);
        // Made at the origin and then parented; its local position stays zero, so it starts on the
        // palet.
        script.shadow = Add(name + "Shadow").transform;
        script.shadow.parent = palet.transform;
        return palet;
    }
}
