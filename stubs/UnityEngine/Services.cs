// Engine stand-in (not the engine): application, screen, saved settings, log, input, and the
// plain components that hold animation, sound, text and meshes. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate;
        public static RuntimePlatform platform;

        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        // The level loads at the end of the frame.
        public static void LoadLevel(int index)
        {
            Engine.RequestLevel(index);
        }

        public static void LoadLevel(string name)
        {
            // An unknown name gives index -1 here, so no level loads and nothing is reported;
            // Unity logs an error for a level that is not in the build.
            Engine.RequestLevel(Engine.LevelIndex(name));
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Quit");
            Engine.quit = true;
        }
    }

    public static class Screen
    {
        public static int width = 480;
        public static int height = 800;
    }

    // Kept in PlayerPrefs.txt in the working directory, one "key=value" a line.
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                return values ??= System.IO.File.Exists(File)
                    ? System.IO.File.ReadAllLines(File).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                    : new Dictionary<string, int>();
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            // Each change rewrites the whole file at once; Unity keeps changes in memory until
            // PlayerPrefs.Save or until the application quits.
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            System.IO.File.WriteAllLines(File, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
        public int tapCount;
    }

    // Set by the host between frames. A key or touch that starts in a frame reads as down (or
    // Began) in that frame only; the first touch also reads as mouse button 0.
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        internal static readonly List<Touch> touchList = new List<Touch>();
        internal static bool mouseDown;
        internal static Vector3 mouse;

        public static Vector3 acceleration { get; internal set; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        public static bool GetButtonDown(string button)
        {
            return button == "Jump" && down.Contains(KeyCode.Space);
        }

        public static float GetAxis(string axis)
        {
            // The axis jumps straight to -1, 0 or 1 with no smoothing; Unity's keyboard axes ease
            // toward those values over a few frames.
            return axis == "Horizontal" ? (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0) : 0;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && (mouseDown || touchCount > 0 && touchList[0].phase == TouchPhase.Began);
        }

        public static Vector3 mousePosition
        {
            get { return touchCount > 0 ? touchList[0].position : mouse; }
        }

        public static int touchCount
        {
            get { return touchList.Count; }
        }

        public static Touch[] touches
        {
            get { return touchList.ToArray(); }
        }

        public static Touch GetTouch(int index)
        {
            return touchList[index];
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            mouseDown = false;
            touchList.RemoveAll(t => t.phase == TouchPhase.Ended);
            for (int i = 0; i < touchList.Count; i++)
                touchList[i] = new Touch { position = touchList[i].position, phase = TouchPhase.Stationary, tapCount = 1 };
        }

        internal static void Reset()
        {
            held.Clear();
            EndFrame();
            touchList.Clear();
            acceleration = Vector3.zero;
        }
    }

    // A clip that no one added is a blank clip one second long.
    public class AnimationState
    {
        public WrapMode wrapMode;
        public float speed = 1;
        public float length = 1;
        public float time;
        public float weight;
        public bool enabled;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            // A missing name adds a new state here, whereas Unity's indexer gives null for a clip
            // that the component does not have.
            get { return states.TryGetValue(name, out AnimationState state) ? state : states[name] = new AnimationState(); }
        }

        public void Play(string name)
        {
            Stop();
            this[name].enabled = true;
        }

        public void Stop()
        {
            foreach (AnimationState state in states.Values) state.enabled = false;
        }

        public void Stop(string name)
        {
            this[name].enabled = false;
        }

        // Poses the object at the enabled clips' times; with no bones here there is nothing to move.
        public void Sample() { }
    }

    public class AudioClip : Object { }

    // Keeps what it played, with the volume scale, so a test can read it.
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public float pitch = 1;
        public AudioClip clip;
        public readonly List<(AudioClip clip, float volumeScale)> played = new List<(AudioClip, float)>();

        public void PlayOneShot(AudioClip clip, float volumeScale = 1)
        {
            played.Add((clip, volumeScale));
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
        public Color GetColor(string propertyName) { return colors[propertyName]; }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
    }

    public class SkinnedMeshRenderer : Component
    {
        public Mesh sharedMesh;

        public void BakeMesh(Mesh mesh)
        {
            mesh.vertices = (Vector3[])sharedMesh.vertices.Clone();
        }
    }

    public class MeshCollider : Component
    {
        public Mesh sharedMesh;
    }
}
