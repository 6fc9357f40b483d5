using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene and the engine loop are one static world, as in Unity: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh scene, driven through the example's host as a player would.</summary>
public class Cab
{
    public readonly Host host = new Host(Scene.Load(), TextWriter.Null);

    public GameObject this[string name] => host.scene.Get(name);
    public T Part<T>(string name) => this[name].GetComponent<T>();
    public Drivetrain Drive => host.scene.drt.GetComponent<Drivetrain>();
    public knop2 Knop2 => host.scene.knp.GetComponent<knop2>();
    public string Material(string name) => this[name].renderer.material.name;

    /// <summary>Master switch on (key pulled out), and the key turned to lights (band 3).</summary>
    public Cab PowerOn()
    {
        host.Drag("kluch", 0, -6);
        host.Drag("kluch", -8, 0);
        return this;
    }

    /// <summary>Engine started in N and the air pressure built up until the bus may drive.</summary>
    public Cab EngineRunning()
    {
        PowerOn();
        host.Click("vkld", 80);
        host.Frames(450);
        return this;
    }

    /// <summary>The loudest playing loop whose clip name fits, 0 if none.</summary>
    public static float Loop(Func<string, bool> clip) => Engine.Objects.Select(go => go.GetComponent<AudioSource>())
        .Where(a => a != null && a.loop && a.isPlaying && a.clip != null && clip(a.clip.name))
        .Select(a => a.volume).DefaultIfEmpty(0).Max();

    /// <summary>Sounds that started since the last call.</summary>
    public string Heard()
    {
        string all = string.Join("\n", AudioSource.Played);
        AudioSource.Played.Clear();
        return all;
    }
}
