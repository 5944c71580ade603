// The host: a console program doing Unity's part for the game's scripts. It builds the arena scene
// in code, runs the frame loop at 1/60 s, plays the animation clips' events and takes the keys held
// from standard input, a line at a time.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The arena scene, its frame loop and the animation step.
/// </summary>
public class Host
{
    /// <summary>
    /// One fighter as the host sees it: its objects and the clip its model is playing.
    /// </summary>
    public class Fighter
    {
        public GameObject root;
        public GameObject model;
        public Animator animator;
        public hurtboxTracker1 tracker;
        public healthBarP1 border;
        internal List<blockANDparry> zones = new List<blockANDparry>();
        internal string combo;
        internal float comboBefore;
        internal bool knockedDown;
        public string clip;
        internal int clipEnd;
        internal List<(int frame, string method)> events = new List<(int, string)>();
    }

    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    static readonly List<GameObject> roots = new List<GameObject>();
    readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
    readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    int frame;

    public Fighter F1;
    public Fighter F2;
    public NEWhealthManager health;
    public levelSelect arenas;
    public characterselector characterSelect;
    public GameObject mainCamera;
    public GameObject decor;

    public static void Main()
    {
        Host host = new Host();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            host.Run(line);
            Console.WriteLine(host.Status());
        }
    }

    /// <summary>
    /// Builds the scene with the names, tags and inspector values that the scripts look up, and
    /// unloads the one built before it.
    /// </summary>
    public Host()
    {
        foreach (GameObject root in roots)
        {
            root.SetActive(false);
        }
        roots.Clear();

        percentage PR = Add<percentage>(Obj("PERManager", null, 0, 0, 0));
        F1 = MakeFighter("P1", -1.5f, "Y Bot", "Y", "combo2");
        F2 = MakeFighter("P2", 1.5f, "X Bot", "X", "combo1");
        Face(F1, F2);
        Face(F2, F1);
        PR.P1 = F1.root.transform;
        PR.P2 = F2.root.transform;
        Add<movementP1>(F1.root);
        AnimatorP1 A1 = Add<AnimatorP1>(F1.model);
        A1.nameTag = "Y Bot";
        A1.oppHurtBox = "collidersX";
        Add<movementP2>(F2.root);
        AnimatorP2 A2 = Add<AnimatorP2>(F2.model);
        A2.nameTag = "X Bot";
        A2.oppHurtBox = "collidersY";

        GameObject audio = Obj("AudioManager", null, 0, 0, 0);
        audioManager AM = Add<audioManager>(audio);
        Fill(AM, name => audio.AddComponent<AudioSource>());
        Fill(AM, name => new AudioClip { name = name });

        health = Add<NEWhealthManager>(Obj("HealthManager", null, 0, 0, 0));
        F1.border = Border<healthBarP1>("borderP1");
        F2.border = Border<healthBarP2>("borderP2");

        GameObject select = Obj("LevelSelect", null, 0, 0, 0);
        arenas = Add<levelSelect>(select);
        Fill(arenas, name => Obj(name, select.transform, 0, 0, 0));
        arenas.canvas.AddComponent<Canvas>();
        characterSelect = Add<characterselector>(Obj("character select", null, 0, 0, 0));

        mainCamera = Obj("Main Camera", null, 0, 1.5f, -5);
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        cameraRatio CR = Add<cameraRatio>(mainCamera);
        CR.P1 = F1.root.transform;
        CR.P2 = F2.root.transform;
        CR.P1Model = F1.model.transform;
        CR.P2Model = F2.model.transform;
        Add<FOV>(mainCamera);

        decor = Obj("decor", null, 0, 3, 6);
        Add<Rotate>(decor);
    }

    /// <summary>
    /// A fighter's root, its model and, under the model, the hurtboxes, fist and foot (the model
    /// faces +z until the camera turns it) and the parry zones ahead at head and knee height.
    /// </summary>
    Fighter MakeFighter(string rootName, float x, string modelName, string side, string combo)
    {
        Fighter f = new Fighter { combo = combo };
        f.root = Obj(rootName, null, x, 0, 0);
        f.model = Obj(modelName, f.root.transform, 0, 0, 0);
        f.model.tag = modelName;
        f.animator = f.model.AddComponent<Animator>();
        damage D = Add<damage>(f.model);

        Transform colliders = Obj("colliders" + side, f.model.transform, 0, 0, 0).transform;
        hurtboxTracker1 HT = f.tracker = Add<hurtboxTracker1>(colliders.gameObject);
        HT.D = D;
        HT.hHead = Box("head", colliders, 0, 1.6f, 0, 0.3f);
        HT.hTorso = Box("torso", colliders, 0, 1.15f, 0, 0.5f);
        HT.hLegleft = Box("legLeft", colliders, -0.1f, 0.65f, 0, 0.3f);
        HT.hLegLowleft = Box("legLowLeft", colliders, -0.1f, 0.25f, 0, 0.3f);
        HT.hLegright = Box("legRight", colliders, 0.1f, 0.65f, 0, 0.3f);
        HT.hLegLowright = Box("legLowRight", colliders, 0.1f, 0.25f, 0, 0.3f);
        HT.fist = Box("fist", colliders, 0, 1.4f, 0.7f, 0.2f);
        HT.foot = Box("foot", colliders, 0, 0.45f, 0.8f, 0.2f);

        Transform block = Obj("block", f.model.transform, 0, 0, 0).transform;
        f.zones.Add(Add<blockANDparry>(Box("parryHigh" + side, block, 0, 1.45f, 0.35f, 0.5f).gameObject));
        f.zones.Add(Add<blockANDparry>(Box("parryLow" + side, block, 0, 0.45f, 0.35f, 0.5f).gameObject));
        return f;
    }

    static void Face(Fighter f, Fighter opponent)
    {
        f.tracker.opponent = opponent.tracker;
        foreach (blockANDparry zone in f.zones)
        {
            zone.opponent = opponent.tracker;
        }
    }

    T Border<T>(string name) where T : healthBarP1, new()
    {
        GameObject border = Obj(name, null, 0, 0, 0);
        T bar = Add<T>(border);
        Fill(bar, mark => Obj(mark, border.transform, 0, 0, 0, false));
        return bar;
    }

    /// <summary>
    /// An object placed relative to its parent, which is not yet turned.
    /// </summary>
    static GameObject Obj(string name, Transform parent, float x, float y, float z, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = (parent == null ? new Vector3(0, 0, 0) : parent.position) + new Vector3(x, y, z);
        go.SetActive(active);
        if (parent == null)
        {
            roots.Add(go);
        }
        return go;
    }

    static Collider Box(string name, Transform parent, float x, float y, float z, float size)
    {
        Collider box = Obj(name, parent, x, y, z).AddComponent<Collider>();
        box.size = new Vector3(size, size, size);
        return box;
    }

    T Add<T>(GameObject go) where T : MonoBehaviour, new()
    {
        T script = go.AddComponent<T>();
        behaviours.Add(script);
        return script;
    }

    /// <summary>
    /// Sets a script's fields of type T, as Unity's loader fills the inspector's fields from the
    /// scene file.
    /// </summary>
    static void Fill<T>(MonoBehaviour script, Func<string, T> make)
    {
        foreach (FieldInfo field in script.GetType().GetFields(Members))
        {
            if (field.FieldType == typeof(T))
            {
                field.SetValue(script, make(field.Name));
            }
        }
    }

    /// <summary>
    /// One line of input: key names held together for one frame, or for N frames with *N; or
    /// "slider V", which drags the field-of-view slider to V and lets the camera take it.
    /// </summary>
    public void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "slider")
        {
            GUI.Drag(float.Parse(words[1]));
            Step();
            Step();
            return;
        }
        int frames = 1;
        List<KeyCode> keys = new List<KeyCode>();
        foreach (string word in words)
        {
            if (word.StartsWith("*"))
            {
                frames = int.Parse(word.Substring(1));
            }
            else if (Enum.TryParse(word, true, out KeyCode key))
            {
                keys.Add(key);
            }
            else
            {
                Console.Error.WriteLine("no key named " + word);
            }
        }
        for (int i = 0; i < frames; i++)
        {
            Step(keys.ToArray());
        }
    }

    /// <summary>
    /// One frame of 1/60 s with these keys held, in Unity's order; scripts run in the order they
    /// were added.
    /// </summary>
    public void Step(params KeyCode[] keys)
    {
        Input.Hold(keys);
        Time.Advance(1 / 60f);
        frame++;
        foreach (MonoBehaviour script in behaviours)
        {
            if (Runs(script) && started.Add(script))
            {
                Call(script, "Start");
            }
        }
        Call("FixedUpdate");
        Call("Update");
        Animate(F1);
        Animate(F2);
        Call("LateUpdate");
        Call("OnGUI");
    }

    static bool Runs(MonoBehaviour script) => script.enabled && script.gameObject.activeInHierarchy;

    static void Call(MonoBehaviour script, string method) => script.GetType().GetMethod(method, Members)?.Invoke(script, null);

    void Call(string method)
    {
        foreach (MonoBehaviour script in behaviours)
        {
            if (started.Contains(script) && Runs(script))
            {
                Call(script, method);
            }
        }
    }

    /// <summary>
    /// The animation step: a set trigger or a parameter that changed starts its clip, and the
    /// clips' events reach the model's scripts a few frames apart.
    /// </summary>
    void Animate(Fighter f)
    {
        Animator an = f.animator;
        string strength = an.GetFloat("Light") > 0 ? "light" : an.GetFloat("Mid") > 0 ? "mid" : "heavy";
        if (Consume(an, "punch"))
        {
            Play(f, "punch", 6, strength + "Punch", "TrackP", "unTrackP", "resetDamage");
        }
        if (Consume(an, "kick"))
        {
            Play(f, "kick", 6, strength + "Kick", "TrackK", "unTrackK", "resetDamage");
        }
        if (Consume(an, "block/parry"))
        {
            if (an.GetBool("crouch"))
            {
                Play(f, "low parry", 10, "TrackParryL", "unTrackParryL");
            }
            else
            {
                Play(f, "high parry", 10, "TrackParryH", "unTrackParryH");
            }
        }
        if (an.GetFloat(f.combo) == 3 && f.comboBefore != 3)
        {
            Play(f, "combo", 6, "comboDamage", "TrackP", "unTrackP", "resetDamage");
        }
        f.comboBefore = an.GetFloat(f.combo);
        if (an.GetBool("Knock down") && !f.knockedDown)
        {
            Play(f, "knock down", 30, "resetBool");
        }
        f.knockedDown = an.GetBool("Knock down");
        if (Consume(an, "jump"))
        {
            Play(f, "jump", 30);
        }
        foreach ((int at, string method) in f.events)
        {
            if (at == frame)
            {
                f.model.SendMessage(method);
            }
        }
    }

    static bool Consume(Animator an, string trigger)
    {
        bool set = an.GetBool(trigger);
        an.ResetTrigger(trigger);
        return set;
    }

    /// <summary>
    /// Starts a clip whose events fall gap frames apart; it replaces the events still pending.
    /// </summary>
    void Play(Fighter f, string clip, int gap, params string[] events)
    {
        f.clip = clip;
        f.clipEnd = frame + gap * (events.Length + 1);
        f.events.Clear();
        for (int i = 0; i < events.Length; i++)
        {
            f.events.Add((frame + gap * (i + 1), events[i]));
        }
    }

    public string Status()
    {
        Vector3 cam = mainCamera.transform.position;
        double decorAngle = 2 * Math.Acos(decor.transform.rotation.w) * 180 / Math.PI;
        return $"t {Time.time:0.00} | {Describe(F1, health.healthP1)} | {Describe(F2, health.healthP2)}"
            + $" | rounds {health.roundCounterP1}-{health.roundCounterP2} | camera x {cam.x:0.00} z {cam.z:0.00} fov {Camera.main.fieldOfView:0}"
            + $" | arena {(arenas.tunnel.activeSelf ? "tunnel" : "court")} | character select {(characterSelect.enabled ? "on" : "off")} | decor {decorAngle:0.00}";
    }

    string Describe(Fighter f, float hp)
    {
        Animator an = f.animator;
        float facing = (f.model.transform.rotation * Vector3.forward).x;
        int marks = (f.border.round1Mark.activeSelf ? 1 : 0) + (f.border.round2Mark.activeSelf ? 1 : 0);
        return $"{f.model.name} x {f.root.transform.position.x:0.00} v {an.GetFloat("velocity"):0.00} hp {hp:0}"
            + $" faces {(facing > 0.5f ? "right" : facing < -0.5f ? "left" : "ahead")} marks {marks}"
            + (an.GetBool("crouch") ? " crouch" : "") + (frame < f.clipEnd ? " " + f.clip : "") + (an.GetBool("Knock out") ? " KO" : "");
    }
}
