// The example: the host's part. It registers one game's levels with the engine stand-in, loads
// level 0, then plays the commands read from standard input, one a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length != 1 || !Levels.Games.ContainsKey(args[0]))
        {
            Console.Error.WriteLine("usage: example " + string.Join("|", Levels.Games.Keys));
            return 2;
        }
        Levels.Start(args[0]);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] word = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            string argument = word.Length > 1 ? word[1] : "";
            switch (word.Length > 0 ? word[0] : "")
            {
                case "": break;
                case "wait": Engine.Run(Number(argument)); Console.WriteLine(ScreenLine()); break;
                case "press": Key(argument, Engine.Press); break;
                case "release": Key(argument, Engine.Release); break;
                case "click": Point(argument, Engine.Click); break;
                case "touch": Point(argument, Engine.Touch); break;
                case "drag": Point(argument, Engine.Drag); break;
                case "lift": Engine.Lift(); break;
                case "tilt": Engine.Tilt(Vector(argument)); break;
                default: Console.Error.WriteLine("unknown command: " + line); break;
            }
        }
        return 0;
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static Vector3 Vector(string text)
    {
        float[] n = text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Number).ToArray();
        return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
    }

    // Hands the key on, or reports one that KeyCode does not hold.
    static void Key(string text, Action<KeyCode> input)
    {
        if (Enum.TryParse(text, out KeyCode key) && Enum.IsDefined(key)) input(key);
        else Console.Error.WriteLine("unknown key: " + text);
    }

    // Hands on "X Y", or the screen point that Camera.main gives for the named active object;
    // a name that no active object holds is reported.
    static void Point(string text, Action<Vector2> input)
    {
        if (char.IsDigit(text[0])) { input(Vector(text)); return; }
        GameObject named = GameObject.Find(text);
        if (named) input(Camera.main.WorldToScreenPoint(named.transform.position));
        else Console.Error.WriteLine("no active object named " + text);
    }

    // Objects whose place the screen line shows, where the level has them.
    static readonly string[] Shown = { "Main Camera", "STAZA1prefab", "STAZA2prefab" };

    // The time, the level, where the object tagged Player and the objects above are, and every
    // active TextMesh.
    static string ScreenLine()
    {
        GameObject player = GameObject.FindWithTag("Player");
        var places = Shown.Select(GameObject.Find).Where(o => o).Select(o => " | " + o.name + " " + o.transform.position);
        var texts = GameObject.FindObjectsOfType(typeof(TextMesh)).Cast<TextMesh>().Select(t => " | " + t.name + ": " + t.text);
        return string.Format(CultureInfo.InvariantCulture, "[{0:F2}s {1}] Player {2}{3}{4}", Time.time, Application.loadedLevelName,
            player ? player.transform.position.ToString() : "-", string.Concat(places), string.Concat(texts));
    }
}
