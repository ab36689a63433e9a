// Console host that does Unity's part for the scripts in src/: it registers the scenes in build order,
// builds each in code with the objects and Inspector wiring its scripts need, and runs the commands
// read from standard input (listed in README.md) on the frames of Stubs.Engine.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Stubs;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    // The catch pictures follow the first twelve tags; sheep share the picture of civil6.
    static readonly string[] prey = { "civil1", "civil2", "civil3", "civil4", "civil5", "civil6", "chicken", "goat", "horse", "cow", "zebra", "stag", "sheep" };

    /// <summary>
    /// Invariant culture makes numbers that are printed or parsed without an explicit culture use a
    /// dot as the decimal separator. This covers the time scale in Show and the value in pref.
    /// </summary>
    static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Start();
        Console.WriteLine("scene " + Engine.SceneName);
        string line;
        // Reads commands until input ends or a line is quit after trimming. The scene printed
        // before the loop is Loading, which Start left active.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // A failing command prints its message and the loop goes on. The reflective calls here
            // and in Engine pass DoNotWrapExceptions, so a script's exception reaches this catch
            // with its own message.
            try { Console.Write(Run(line)); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    /// <summary>
    /// A fresh start of the game on build index 0, with nothing stored.
    /// </summary>
    public static void Start()
    {
        Engine.Reset();
        // Registration order is the build order that LoadLevel(int) and loadedLevel index: Loading
        // 0, PlayScreen 1, Game 2, PlayScreen1 3, Game4 4, GAME5 5.
        Engine.AddScene("Loading", () => { });
        Engine.AddScene("PlayScreen", PlayScreen);
        Engine.AddScene("Game", Game);
        Engine.AddScene("PlayScreen1", PlayScreen1);
        Engine.AddScene("Game4", Game4);
        Engine.AddScene("GAME5", GAME5);
        Application.LoadLevel(0);
        // LoadLevel only records a pending index, so this Step runs no objects and then swaps in
        // Loading, whose empty build leaves the scene with no objects.
        Engine.Step();
    }

    public static string Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "";
        switch (w[0])
        {
            case "load": Application.LoadLevel(w[1]); break;
            // A button name may hold one space, because Hook puts a method's argument into the
            // name: click Bus_Selection.env1 3 rejoins the two words and finds the button
            // Bus_Selection.env1 3.
            case "click": Find(w[1] + (w.Length > 2 ? " " + w[2] : "")).GetComponent<Button>().onClick.Invoke(); break;
            // The pair stays recorded after enter, so every later frame sends OnTriggerStay to
            // both objects until exit, given with the same order of objects, removes it.
            case "enter": Engine.Trigger(Find(w[1]), Find(w[2]), true); break;
            case "exit": Engine.Trigger(Find(w[1]), Find(w[2]), false); break;
            case "hit": Engine.Collide(Find(w[1]), Find(w[2])); break;
            // The value stays until it is set again; GetButton counts any nonzero value as held,
            // so input Fire1 0 releases the button.
            case "input": Engine.SetInput(w[1], Number(w[2])); break;
            case "move": Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])); break;
            case "wait":
                // Frames are seconds divided by 0.02 and rounded half to even, so wait 1 runs 50
                // frames and wait 0.01 runs none. The time scale changes only deltaTime, not the
                // count, and a scene loaded midway runs in the remaining frames.
                for (int frames = (int)Math.Round(Number(w[1]) / Engine.FrameTime); frames > 0; frames--) Engine.Step();
                return "waited " + w[1] + " s in scene " + Engine.SceneName + "\n";
            // Stores the value without running a frame, so scripts first see it on the next
            // command that steps.
            case "pref": PlayerPrefs.SetInt(w[1], int.Parse(w[2])); return "stored " + w[1] + "\n";
            // Returns without a frame; each line is one Gizmos.DrawLine call from this pass,
            // written as from -> to.
            case "gizmos": Engine.DrawGizmos(); return string.Concat(Engine.lines.Select(l => "line " + l + "\n"));
            case "show": return Show();
            default: return "unknown command " + w[0] + "\n";
        }
        // A command takes a frame, and one more when that frame loaded a scene, so the new one has started.
        if (Engine.Step()) Engine.Step();
        return "done in scene " + Engine.SceneName + "\n";
    }

    /// <summary>
    /// Invariant parsing accepts 1.5 but not 1,5; bad text throws FormatException, which Main
    /// reports.
    /// </summary>
    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static GameObject Find(string name)
    {
        // Gives the first object of that name in creation order, inactive ones included.
        GameObject found = Engine.Find(name);
        if (found == null) throw new ArgumentException("no object " + name + " in scene " + Engine.SceneName);
        return found;
    }

    static string Show()
    {
        StringBuilder text = new StringBuilder("scene " + SceneManager.GetActiveScene().name + "\n");
        foreach (GameObject o in Engine.Objects)
        {
            text.Append("  " + o.name + " [" + o.tag + "] " + (o.activeInHierarchy ? "active" : "inactive") + " at " + o.transform.position);
            // Forward is shown only when its z is not exactly 1, as after a LookAt turned the
            // object.
            if (o.transform.forward.z != 1) text.Append(" facing " + o.transform.forward);
            // The Transform is left out because every object has one; other components print
            // through their ToString, such as an Animator's parameters.
            string parts = string.Join(", ", Engine.Components(o).Where(c => c != o.transform));
            text.Append(parts == "" ? "\n" : ": " + parts + "\n");
        }
        text.Append("prefs: " + string.Join(" ", Engine.Prefs.Select(p => p.Key + "=" + p.Value)) + "\n");
        text.Append("time scale " + Time.timeScale + ", listener " + (AudioListener.pause ? "paused" : "on") + "\n");
        return text.Append("ads: " + string.Join(", ", Engine.ads) + "\n").ToString();
    }

    /// <summary>
    /// The active flag is the object's own; a child of an inactive parent still counts as inactive
    /// in the hierarchy, so its scripts get no Awake, Start or Update.
    /// </summary>
    static GameObject New(string name, Transform parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject created = new GameObject(name);
        created.transform.parent = parent;
        created.SetActive(active);
        created.tag = tag;
        return created;
    }

    /// <summary>
    /// The script gets an object of its own, named after the script, holding only a Transform and
    /// the script.
    /// </summary>
    static T Script<T>(string name) where T : Component, new() { return New(name).AddComponent<T>(); }

    // A button whose click calls the script's public hook, as the Inspector wires it.
    static GameObject Hook(MonoBehaviour script, string method, params object[] args)
    {
        // The name is the type, the method and each argument after a space, so Hook(selection,
        // env2, 7) makes the button Bus_Selection.env2 7.
        GameObject button = New(script.GetType().Name + "." + method + string.Concat(args.Select(a => " " + a)));
        // The public method is looked up by name on each click, and the captured arguments are
        // passed as they are, so a boxed int reaches a method taking int.
        button.AddComponent<Button>().onClick.AddListener(() => script.GetType().GetMethod(method).Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null));
        return button;
    }

    // Fills the script's empty Inspector fields, each named after its field: a blank sprite, a child
    // object with the engine component, or a panel, which starts hidden.
    static void Wire(MonoBehaviour script)
    {
        // GetFields returns only public fields. Statics are skipped, and a field set before Wire
        // keeps its value, as pause.mobile and the level arrays do.
        foreach (FieldInfo field in script.GetType().GetFields())
        {
            if (field.IsStatic || field.GetValue(script) != null) continue;
            // GameObject fields become inactive children. Fields whose component type comes from
            // Engine's assembly get an active child holding that component, and fields of any
            // other type stay null.
            if (field.FieldType == typeof(Sprite)) field.SetValue(script, new Sprite { name = field.Name });
            else if (field.FieldType == typeof(GameObject)) field.SetValue(script, New(field.Name, script.transform, false));
            else if (typeof(Component).IsAssignableFrom(field.FieldType) && field.FieldType.Assembly == typeof(Engine).Assembly)
                field.SetValue(script, New(field.Name, script.transform).AddComponent(field.FieldType));
        }
    }

    static void PlayScreen()
    {
        LevelSetting level = Script<LevelSetting>("LevelSetting");
        level.btn = new GameObject[12];
        level.loc = new GameObject[12];
        for (int i = 0; i < 12; i++)
        {
            // Level 1 is open from the start; the others wait for LevelSetting to unlock them.
            level.btn[i] = Hook(level, "Level" + (i + 1));
            level.btn[i].GetComponent<Button>().interactable = i == 0;
            // Each lock is a child of its button, active for levels 2 to 12 and hidden for level
            // 1.
            level.loc[i] = New("lock" + (i + 1), level.btn[i].transform, i > 0);
        }
        Hook(level, "race");
        Hook(level, "back");
        // Wire runs after btn and loc are set, so it leaves them alone and fills only the fields
        // still null.
        Wire(level);
        // loading is one of the components Wire just created; it starts disabled.
        level.loading.enabled = false;
    }

    static void Game()
    {
        Wire(Script<CheckKnock>("CheckKnock"));
        // Five Vehicle cars sit at x = 3, 6, 9, 12 and 15.
        for (int i = 1; i <= 5; i++) New("car" + i, tag: "Vehicle").transform.position = new Vector3(3 * i, 0, 0);
        GameObject player = New("player", tag: "Player");
        player.transform.position = new Vector3(0, 0, 5);
        player.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        Wire(Script<LevelInstr>("LevelInstr"));
        NosOff nos = Script<NosOff>("NosOff");
        Wire(nos);
        nos.sld.value = 1;
        Script<LIGHT>("LIGHT").transform.position = new Vector3(0, 10, 0);
        PathShow path = Script<PathShow>("PathShow");
        // Four waypoints are placed under PathShow at (1, 0, 10), (0, 0, 20), (1, 0, 30) and (0,
        // 0, 40), since i % 2 alternates between 1 and 0.
        for (int i = 1; i <= 4; i++) New("waypoint" + i, path.transform).transform.position = new Vector3(i % 2, 0, 10 * i);
        Wire(Script<imgcolorch>("imgcolorch"));
        Wire(Script<EndingScreen>("EndingScreen"));
        Wire(Script<EndingCube>("EndingCube"));
        Wire(Script<GameManagement>("GameManagement"));
        // LevelFirst is not wired, so its public fields keep their defaults.
        Script<LevelFirst>("LevelFirst");
    }

    static void PlayScreen1()
    {
        Bus_Selection selection = Script<Bus_Selection>("Bus_Selection");
        // Makes twenty buttons, env1 and env2 for each of levels 1 to 10, named like
        // Bus_Selection.env1 4.
        for (int level = 1; level <= 10; level++)
        {
            Hook(selection, "env1", level);
            Hook(selection, "env2", level);
        }
    }

    static void Game4()
    {
        GameObject croc = New("croc", tag: "Player");
        croc.AddComponent<Animator>();
        croc.AddComponent<Rigidbody>();
        thirdpe hunter = croc.AddComponent<thirdpe>();
        // Pictures are made for the first twelve tags in prey order, each as an inactive child of
        // the croc; sheep gets none here.
        hunter.civls = prey.Take(12).Select(tag => New("picture_" + tag, croc.transform, false)).ToArray();
        Wire(hunter);
        hunter.mainSlider.value = 1;
        Wire(croc.AddComponent<crocanicontrol>());
        // manage and thirdpe share the one Slider object.
        Script<manage>("manage").mainSlider = hunter.mainSlider;
        PauseSetting pause = Script<PauseSetting>("PauseSetting");
        // Set before Wire, so the pause script keeps thirdpe's object instead of getting a new
        // child.
        pause.mobile = hunter.mobile;
        Wire(pause);
        pause.pauseCanvas.enabled = false;
        foreach (string hook in new[] { "pause", "Resume", "setting", "settingback", "Restart", "Restart1", "NextButton", "MainMenu", "YesBtn", "NoBtn" }) Hook(pause, hook);
        GamePoint point = Script<GamePoint>("GamePoint");
        point.pause = pause;
        // Every prey tag, sheep included, gets an object with that name and tag under its own
        // tag_parent object, 13 pairs in all.
        foreach (string tag in prey) New(tag, New(tag + "_parent").transform, tag: tag);
        New("water", tag: "water");
        GameObject fleeing = New("hiphop");
        fleeing.transform.position = new Vector3(10, 0, 10);
        fleeing.AddComponent<Animator>();
        // The agent and its script start disabled, so agent_script gets neither Start nor Update
        // until it is enabled.
        fleeing.AddComponent<NavMeshAgent>().enabled = false;
        fleeing.AddComponent<agent_script>().enabled = false;
        fleeing.AddComponent<hiphop>();
        movs character = Script<movs>("movs");
        character.gameObject.AddComponent<Animator>();
        Wire(character);
        foreach (string hook in new[] { "walk", "idle", "push", "pushstop" }) Hook(character, hook);
        Script<CRANLVL>("CRANLVL").a = point;
        New("machine", tag: "machine");
        Script<native>("native");
    }

    static void GAME5()
    {
        finalscene final = Script<finalscene>("finalscene");
        Wire(final);
        foreach (string hook in new[] { "Restart", "Restart1", "NextButton", "MainMenu" }) Hook(final, hook);
    }
}
