using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in is one global engine, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine, no saved settings and no open ad, and builds its level
// through the example's builders.
public abstract class Play
{
    protected Play()
    {
        Engine.Reset();
        UnityEngine.Random.seed = 1;
        PlayerPrefs.DeleteAll();
        Chartboost.CBBinding.onBackPressed();
    }

    protected static GameObject Find(string path)
    {
        return GameObject.Find(path);
    }

    protected static T Get<T>(string path) where T : Component
    {
        return GameObject.Find(path).GetComponent<T>();
    }

    // The screen point of the object so named, through Camera.main, as the example's click NAME.
    protected static Vector2 At(string name)
    {
        return Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position);
    }

    protected static void Near(float x, float y, float z, Vector3 actual)
    {
        Assert.Equal(x, actual.x, 1);
        Assert.Equal(y, actual.y, 1);
        Assert.Equal(z, actual.z, 1);
    }

    // Frames until the condition holds, at most ten seconds of them.
    protected static void RunUntil(Func<bool> condition)
    {
        for (int n = 0; !condition(); n++)
        {
            Assert.True(n < 600, "the condition did not come true in ten seconds");
            Engine.Frame();
        }
    }

    // What the scripts and the stand-ins print while the action runs.
    protected static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    protected static float LastVolume(AudioSource source)
    {
        return source.played.Last().volumeScale;
    }
}
