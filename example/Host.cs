using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine host's part: turns typed commands into key, mouse and on-screen input, runs frames,
/// and prints what changed for the player to see and hear.
/// </summary>
public class Host
{
    public readonly Scene scene;
    readonly TextWriter output;
    Dictionary<string, string> seen;

    public Host(Scene scene, TextWriter output)
    {
        this.scene = scene;
        this.output = output;
        Frames(1);
        seen = State();
        AudioSource.Played.Clear();
    }

    public void Frames(int n)
    {
        for (int i = 0; i < n; i++) Engine.Frame();
    }

    /// <summary>Holds a key (a Unity key name) for some frames, then lets it go.</summary>
    public void Key(string name, int frames = 1)
    {
        KeyCode key = Input.Key(name);
        if (key == KeyCode.None) throw new ArgumentException("no key " + name);
        Input.SetKey(key, true);
        Frames(frames);
        Input.SetKey(key, false);
        Frames(1);
    }

    /// <summary>
    /// The screen point to put the mouse on for a part as the cab camera k1 sees it. knop2 picks the
    /// bus's parts knop2.vo pixels above the mouse, so those are aimed at that much lower; the other
    /// scopes' parts are found by the engine's own ray.
    /// </summary>
    public Vector3 PointAt(string name)
    {
        GameObject go = scene.Get(name) ?? throw new ArgumentException("no object " + name);
        Vector3 point = scene.k1.GetComponent<Camera>().WorldToScreenPoint(go.transform.position);
        if (!name.Contains('/')) point.y -= scene.knp.GetComponent<knop2>().vo;
        return point;
    }

    /// <summary>Points at a part and holds the left button down for some frames.</summary>
    public void Click(string name, int frames = 1) => Press(PointAt(name), frames);

    void Press(Vector3 point, int frames)
    {
        Input.SetMouse(point);
        Input.SetKey(KeyCode.Mouse0, true);
        Frames(frames);
        Input.SetKey(KeyCode.Mouse0, false);
        Frames(1);
    }

    /// <summary>Presses on a part, moves the mouse by (dx, dy) pixels over some frames, lets go.</summary>
    public void Drag(string name, float dx, float dy, int frames = 10)
    {
        Vector3 start = PointAt(name);
        Input.SetMouse(start);
        Input.SetKey(KeyCode.Mouse0, true);
        Frames(1);
        for (int i = 1; i <= frames; i++)
        {
            Input.SetMouse(start + new Vector3(dx, dy, 0) * i / frames);
            Frames(1);
        }
        Frames(1);
        Input.SetKey(KeyCode.Mouse0, false);
        Frames(2);
    }

    /// <summary>
    /// Points at a part for two frames (knop1 learns of it a frame after knop2), then turns the
    /// wheel by some notches (0.1 each) in one frame.
    /// </summary>
    public void Scroll(string name, int notches)
    {
        Input.SetMouse(PointAt(name));
        Frames(2);
        Input.SetScroll(notches * 0.1f);
        Frames(2);
    }

    static readonly string[] labels = { "1", "2", "3", "D", "N", "R" };

    /// <summary>Clicks prib's on-screen gear button (1 2 3 D N R); knop2 takes it on the next frame.</summary>
    public void Button(string label)
    {
        int i = Array.IndexOf(labels, label);
        if (i < 0) throw new ArgumentException("no button " + label);
        Press(new Vector3(Screen.width - 80 + 12, 130 - 10 - 20 * i, 0), 2);
    }

    /// <summary>Clicks prib's pedal or steering slider at a value (gas, brake 0..1; steer -1..1).</summary>
    public void Slider(string name, float value)
    {
        switch (name)
        {
            case "gas": Press(new Vector3(Screen.width - 20, 130 - 119 * value, 0), 1); break;
            case "brake": Press(new Vector3(Screen.width - 40, 130 - 119 * value, 0), 1); break;
            case "steer": Press(new Vector3(Screen.width - 80 + 64 * (value + 1) / 2, 145, 0), 1); break;
            default: throw new ArgumentException("no slider " + name);
        }
    }

    /// <summary>The bus hits something at a speed (m/s) head on, for one frame.</summary>
    public void Crash(float speed)
    {
        var hit = new Collision { relativeVelocity = new Vector3(0, 0, -speed) };
        hit.contacts = new[] { new ContactPoint { normal = new Vector3(0, 0, 1), thisCollider = scene.drt.GetComponent<BoxCollider>() } };
        scene.drt.SendMessage("OnCollisionEnter", hit);
        Frames(1);
        scene.drt.SendMessage("OnCollisionExit");
        Frames(1);
    }

    /// <summary>A component by class name, or on a named object as "object/Class".</summary>
    public Component Component(string spec)
    {
        string[] parts = spec.Split('/');
        IEnumerable<GameObject> objects = parts.Length > 1 ? new[] { scene.Get(parts[0]) ?? scene.Get(parts[0] + "/" + parts[0]) } : Engine.Objects;
        return objects.Where(go => go != null).Select(go => go.GetComponent(parts.Last())).FirstOrDefault(c => c != null)
            ?? throw new ArgumentException("no component " + spec);
    }

    FieldInfo Field(Component c, string name) => c.GetType().GetField(name) ?? throw new ArgumentException("no field " + name);

    /// <summary>
    /// Runs one typed command, lets three frames pass for the scripts that read each other a frame
    /// late, and prints what it changed; false on quit.
    /// </summary>
    public bool Run(string line)
    {
        string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return true;
        int Int(int i, int fallback) => w.Length > i ? int.Parse(w[i]) : fallback;
        float Num(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        try
        {
            switch (w[0])
            {
                case "quit": return false;
                case "key": Key(w[1], Int(2, 1)); break;
                case "click": Click(w[1], Int(2, 1)); break;
                case "drag": Drag(w[1], Num(2), Num(3), Int(4, 10)); break;
                case "scroll": Scroll(w[1], Int(2, 1)); break;
                case "button": Button(w[1]); break;
                case "slider": Slider(w[1], Num(2)); break;
                case "wait": Frames(Int(1, 1)); break;
                case "crash": Crash(Num(1)); break;
                case "set":
                    Component c = Component(w[1]);
                    FieldInfo f = Field(c, w[2]);
                    f.SetValue(c, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, w[3])
                        : Convert.ChangeType(w[3], f.FieldType, CultureInfo.InvariantCulture));
                    Frames(1);
                    break;
                case "show":
                    Component s = Component(w[1]);
                    output.WriteLine($"{w[1]}.{w[2]} = {Field(s, w[2]).GetValue(s)}");
                    return true;
                default: throw new ArgumentException("unknown command " + w[0]);
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            output.WriteLine("error: " + (e is IndexOutOfRangeException ? "missing argument" : e.Message));
            return true;
        }
        Frames(3);
        Report();
        return true;
    }

    /// <summary>Prints the parts that changed, the sounds that started, the audible loops and the drive.</summary>
    public void Report()
    {
        Dictionary<string, string> now = State();
        foreach (var (key, value) in now)
            if (!seen.TryGetValue(key, out string before) || before != value) output.WriteLine($"  {key}: {before ?? "-"} -> {value}");
        foreach (var (key, before) in seen)
            if (!now.ContainsKey(key)) output.WriteLine($"  {key}: {before} -> -");
        seen = now;
        foreach (var played in AudioSource.Played.GroupBy(p => p))
            output.WriteLine("  sound " + played.Key + (played.Count() > 1 ? $" (x{played.Count()})" : ""));
        AudioSource.Played.Clear();
        var loops = Engine.Objects.Select(go => go.GetComponent<AudioSource>())
            .Where(a => a != null && a.loop && a.isPlaying && a.volume > 0.01f)
            .Select(a => $"{a.clip?.name} {a.volume:0.00}/{a.pitch:0.00}").ToList();
        if (loops.Count > 0) output.WriteLine("  hear " + string.Join(", ", loops));
        Drivetrain d = scene.drt.GetComponent<Drivetrain>();
        output.WriteLine($"  rpm {d.rpm:0} speed {d.velo * 3.6f:0.0} km/h gear {d.gear} selector {d.gar}");
    }

    Dictionary<string, string> State()
    {
        var state = new Dictionary<string, string>();
        foreach (var (go, label) in scene.labels)
        {
            Renderer r = go.renderer;
            if (r != null) state[label + " material"] = r.material ? r.material.name : "none";
            if (r != null && !r.enabled) state[label + " hidden"] = "yes";
            if (!go.activeSelf) state[label + " inactive"] = "yes";
            if (go.light != null) state[label + " light"] = go.light.enabled ? "on" : "off";
            state[label + " at"] = go.transform.localPosition.ToString();
            state[label + " turned"] = go.transform.localEulerAngles.ToString();
            if (go.animation != null)
                foreach (AnimationState a in go.animation.States)
                    state[$"{label} clip {a.name}"] = a.enabled ? $"playing {a.time:0.00} s at {a.speed:0.##}" : $"stopped {a.time:0.00} s";
        }
        return state;
    }
}
