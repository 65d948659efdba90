// The example's levels: for each game, its levels as (name, builder). A builder makes the objects
// that the scripts look up or are given, with the components and the public field values that a
// scene would hold; it adds no game logic. Sizes and places are plain boxes of the builder's choice.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Levels
{
    public static readonly Dictionary<string, (string name, Action build)[]> Games = new Dictionary<string, (string, Action)[]>
    {
        ["thrusters"] = new (string, Action)[] { ("Thrusters", Thrusters.Build) },
        ["flappy"] = new (string, Action)[] { ("Intro", Flappy.IntroLevel), ("Main", Flappy.MainLevel) },
        ["jet"] = new (string, Action)[] { ("JetIntro", Jet.IntroLevel), ("JetGame", Jet.GameLevel) },
        ["car"] = new (string, Action)[] { ("Car", Car.Build) },
    };

    // Runs as on the phones these games were made for.
    public static void Start(string game)
    {
        Application.platform = RuntimePlatform.Android;
        Engine.Start(Games[game]);
    }

    public static GameObject New(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    public static GameObject Animated(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged")
    {
        GameObject go = New(name, x, y, z, parent, tag);
        go.AddComponent<Animation>();
        return go;
    }

    public static BoxCollider Box(GameObject go, float width, float height, float depth = 1, bool trigger = false)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(width, height, depth);
        box.isTrigger = trigger;
        return box;
    }

    // A jet on the player: its flame and its JetController.
    public static JetController Thruster(string name, GameObject player, float thrustPower)
    {
        GameObject jet = New(name, parent: player);
        jet.AddComponent<ParticleEmitter>();
        var controller = jet.AddComponent<JetController>();
        controller.thrustPower = thrustPower;
        return controller;
    }

    public static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }
}
