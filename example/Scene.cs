using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The scene, built in code since engine scenes are not written. Every unset public reference
/// field (GameObject, Light, Material, AudioClip, Camera) gets a blank placeholder named after the
/// field; within one scope (the bus, the maz, or a stand-alone script) a name is one object.
/// Placeholder objects can be seen, lit, animated and pointed at: they carry a renderer, a light,
/// an animation and a small box collider, laid out in a grid before the cab camera k1.
/// </summary>
public class Scene
{
    public GameObject drt, knp, maz, k1;
    /// <summary>Each object's name as the host shows it ("maz/knpb4" outside the bus).</summary>
    public readonly Dictionary<GameObject, string> labels = new Dictionary<GameObject, string>();
    readonly Dictionary<string, Dictionary<string, Object>> scopes = new Dictionary<string, Dictionary<string, Object>>();
    readonly Dictionary<GameObject, string> fillScope = new Dictionary<GameObject, string>();
    /// <summary>Fields that name a part of the cab that another script knows by another name.</summary>
    static readonly Dictionary<string, string> sameParts = new Dictionary<string, string>
    {
        ["Fortochka"] = "fortoch", ["rool"] = "shtorka", ["knop11"] = "knop", ["knop12"] = "knop1", ["venr"] = "ventr",
    };
    int cells;

    public static Scene Load()
    {
        Engine.Reset();
        var scene = new Scene();
        Engine.Load(scene.Build);
        return scene;
    }

    void Build()
    {
        k1 = Object("bus", "k1", new Vector3(0, 4.3f, -10));
        k1.AddComponent<Camera>();
        k1.tag = "MainCamera";

        knp = Object("bus", "knp", Vector3.zero);
        knp.AddComponent<knop1>();
        knop2 k = knp.AddComponent<knop2>();
        k.i1 = 0.3f;
        k.i2 = 0.5f;
        k.t6 = 2;
        prib p = Script<prib>("prib", "bus");
        p.t2 = 1;
        p.t4 = 0.1f;
        p.t6 = 0.1f;
        p.t9 = 0.1f;
        p.t11 = 0;

        // The bus stands on a long road (surface asphalt: none) with one bump 30 m ahead.
        drt = Object("bus", "drt", new Vector3(100, 0, 0));
        drt.AddComponent<Rigidbody>();
        drt.AddComponent<BoxCollider>().center = new Vector3(0, 2, 0);
        drt.GetComponent<BoxCollider>().size = new Vector3(2.5f, 2.5f, 12);
        SoundController sound = drt.AddComponent<SoundController>();
        sound.i1 = 1;
        drt.AddComponent<Drivetrain>();
        CarController car = drt.AddComponent<CarController>();
        drt.AddComponent<CarDynamics>();
        var wheels = new List<Wheel>();
        foreach (var (name, x, z) in new[] { ("fl", -1f, 3f), ("fr", 1f, 3f), ("rl", -1f, -3f), ("rr", 1f, -3f) })
        {
            GameObject w = Object("bus", name, new Vector3(x, 0.5f, z));
            w.transform.parent = drt.transform;
            w.AddComponent<MeshRenderer>().bounds.extents = new Vector3(0.5f, 0.5f, 0.5f);
            w.AddComponent<WheelSettings>();
            wheels.Add(w.AddComponent<Wheel>());
        }
        drt.AddComponent<Axles>().allWheels = wheels.ToArray();
        car.wheelFL = wheels[0].gameObject;
        car.wheelFR = wheels[1].gameObject;
        car.wheelBL = wheels[2].gameObject;
        car.wheelBR = wheels[3].gameObject;
        Box(new GameObject("road"), new Vector3(100, -0.5f, 5000), new Vector3(20, 1, 20000));
        Box(new GameObject("bump"), new Vector3(100, -0.45f, 30), new Vector3(20, 1, 0.3f));

        GameObject vr = Object("bus", "vr", Vector3.zero);
        vr.AddComponent<GameTime>().timeInHours = 8.5f;
        Script<svet>("svet");
        Script<salon>("salon");
        Script<salon2>("salon2");
        Script<night>("night");
        Script<Anime>("Anime").gameObject.AddComponent<Animation>();
        Script<svetf>("svetf");
        maz = Object("maz", "maz", new Vector3(200, 0, 0));
        maz.AddComponent<Drivetrain>();
        maz.AddComponent<panel>();

        fillScope[knp] = fillScope[drt] = fillScope[vr] = "bus";
        fillScope[maz] = "maz";
        foreach (var (go, scope) in fillScope)
            foreach (Component c in go.Components)
                Fill(c, scope);
        // The maz's buttons: knpbN is clicked, its mesh knpN stands raised until panel presses it.
        for (int i = 1; i <= 15; i++)
        {
            ((GameObject)Placeholder("maz", typeof(GameObject), "knpb" + i)).AddComponent<knpb>();
            Get("maz/knp" + i).transform.localPosition = i == 8 || i == 9
                ? new Vector3(0.001158115f, 0.1772419f, -0.08335629f) : new Vector3(0.0001654434f, 0.1761586f, -0.0870882f);
        }

        // Where the cab's parts stand: the drag paths run clear of the other parts; c1 is the cab
        // behind them (a drag goes on across it) and c0 the dashboard under the on-screen controls.
        Place("kluch", -0.25f, 3.57106f).transform.localEulerAngles = new Vector3(0, 0, 310.7338f);
        Place("ruch", -0.9f, 4.0f);
        Get("podrul").transform.localEulerAngles = new Vector3(0, 180, 180);
        Place("ruchnik", -0.8f, 3.8f);
        Place("ruchshtor", -0.95f, 4.037752f);
        Get("fortoch").transform.localPosition = new Vector3(-0.65f, 4.7f, 1.459279f);
        Place("shtorka", -1.0f, 4.9f);
        GameObject rul = Object("bus", "rul", new Vector3(-0.15f, 4.2f, 0));
        Get("sign").transform.parent = rul.transform;
        Box(Get("c1"), new Vector3(0, 4.3f, 50), new Vector3(100, 100, 1));
        Box(Get("c0"), new Vector3(1, 3.6f, 40), new Vector3(0.16f, 0.22f, 1));
        foreach (string cam in new[] { "cam1", "cam2", "cam4" }) Get(cam).GetComponent<Camera>().enabled = false;
    }

    /// <summary>A bus part by name, or another scope's as "scope/name".</summary>
    public GameObject Get(string name)
    {
        string[] parts = name.Split('/');
        string scope = parts.Length > 1 ? parts[0] : "bus";
        return scopes.TryGetValue(scope, out var objects) && objects.TryGetValue(parts.Last(), out Object o) ? o as GameObject : null;
    }

    GameObject Object(string scope, string name, Vector3 position)
    {
        var go = new GameObject(name);
        go.transform.localPosition = position;
        Scope(scope)[name] = go;
        labels[go] = scope == "bus" ? name : scope + "/" + name;
        return go;
    }

    /// <summary>A script on an object of its own, whose fields are filled in the given scope.</summary>
    T Script<T>(string name, string scope = null) where T : MonoBehaviour
    {
        GameObject go = Object(name, name, Vector3.zero);
        fillScope[go] = scope ?? name;
        return go.AddComponent<T>();
    }

    Dictionary<string, Object> Scope(string scope)
    {
        if (!scopes.TryGetValue(scope, out var objects)) scopes[scope] = objects = new Dictionary<string, Object>();
        return objects;
    }

    void Fill(Component c, string scope)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (f.GetValue(c) == null && new[] { typeof(GameObject), typeof(Light), typeof(Material), typeof(AudioClip), typeof(Camera) }.Contains(f.FieldType))
                f.SetValue(c, Placeholder(scope, f.FieldType, f.Name));
    }

    /// <summary>The placeholder of that type and name in the scope, made on first use.</summary>
    Object Placeholder(string scope, Type type, string name)
    {
        var objects = Scope(scope);
        if (scope == "bus" && sameParts.ContainsKey(name)) name = sameParts[name];
        if (type == typeof(Material) || type == typeof(AudioClip))
        {
            string key = type.Name + ":" + name;
            if (!objects.TryGetValue(key, out Object asset)) objects[key] = asset = (Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        if (!objects.TryGetValue(name, out Object o))
        {
            GameObject go = Object(scope, name, new Vector3(0.02f + cells % 30 * 0.03f, 3.75f + cells / 30 * 0.03f, 0));
            cells++;
            go.AddComponent<MeshRenderer>();
            go.AddComponent<Light>();
            go.AddComponent<Animation>();
            go.AddComponent<BoxCollider>().size = new Vector3(0.004f, 0.004f, 0.004f);
            o = go;
        }
        var g = (GameObject)o;
        if (type == typeof(Light)) return g.light;
        if (type == typeof(Camera)) return g.GetComponent<Camera>() ?? g.AddComponent<Camera>();
        return g;
    }

    GameObject Place(string name, float x, float y)
    {
        GameObject go = Get(name);
        go.transform.localPosition = new Vector3(x, y, go.transform.localPosition.z);
        return go;
    }

    static void Box(GameObject go, Vector3 position, Vector3 size)
    {
        go.transform.localPosition = position;
        (go.GetComponent<BoxCollider>() ?? go.AddComponent<BoxCollider>()).size = size;
    }
}
