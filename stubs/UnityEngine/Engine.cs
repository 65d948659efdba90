// Engine stand-in (not the engine): the frame loop, script messages, coroutines and levels, and
// the small host-facing part that the example and the tests drive (register levels, step frames,
// set input, reset).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameStep = 1f / 60f;
        public static bool quit;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static bool building;
        internal static int frame;
        internal static double now;
        static (string name, Action build)[] levels;
        static int levelToLoad = -1;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public double resumeAt;
        }

        // Forgets every object, persistent ones too, with time and input.
        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            Physics.Reset();
            Input.Reset();
            quit = false;
            frame = 0;
            now = 0;
            levelToLoad = -1;
            Time.timeScale = 1;
            Time.deltaTime = 0;
        }

        // Registers the levels as (name, builder) and loads level 0.
        public static void Start(params (string name, Action build)[] gameLevels)
        {
            Reset();
            levels = gameLevels;
            LoadLevel(0);
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / FrameStep); n > 0 && !quit; n--) Frame();
        }

        public static void Frame()
        {
            frame++;
            // Every frame here lasts exactly FrameStep times timeScale, so timing in tests is
            // repeatable; Unity instead measures the real time that passed since the previous
            // frame.
            Time.deltaTime = FrameStep * Time.timeScale;
            now += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => b.awake && !b.started && b.enabled))
            {
                b.started = true;
                Call(b, "Start");
            }
            // FixedUpdate and the physics step run exactly once per frame with the frame's
            // deltaTime; Unity runs them zero or more times per frame, on its own fixed timestep.
            Send("FixedUpdate");
            Physics.Step();
            Send("Update");
            foreach (Routine r in routines.ToArray())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (frame > r.frame && now >= r.resumeAt && !Advance(r)) routines.Remove(r);
            }
            Send("LateUpdate");
            foreach (Object o in doomed) Remove(o);
            doomed.Clear();
            Input.EndFrame();
            if (levelToLoad >= 0) LoadLevel(levelToLoad);
        }

        // Each input change is followed by one frame, so the scripts see it.
        public static void Press(KeyCode key)
        {
            Input.held.Add(key);
            Input.down.Add(key);
            Frame();
        }

        public static void Release(KeyCode key)
        {
            Input.held.Remove(key);
            Input.up.Add(key);
            Frame();
        }

        public static void Click(Vector2 point)
        {
            Input.mouseDown = true;
            Input.mouse = point;
            Frame();
        }

        public static void Touch(Vector2 point)
        {
            Input.touchList.Clear();
            Input.touchList.Add(new Touch { position = point, phase = TouchPhase.Began, tapCount = 1 });
            Frame();
        }

        public static void Drag(Vector2 point)
        {
            SetTouch(point, TouchPhase.Moved);
        }

        public static void Lift()
        {
            SetTouch(Input.touchList.Count > 0 ? Input.touchList[0].position : Vector2.zero, TouchPhase.Ended);
        }

        static void SetTouch(Vector2 point, TouchPhase phase)
        {
            if (Input.touchList.Count > 0) Input.touchList[0] = new Touch { position = point, phase = phase, tapCount = 1 };
            Frame();
        }

        public static void Tilt(Vector3 acceleration)
        {
            Input.acceleration = acceleration;
            Frame();
        }

        internal static void RequestLevel(int index)
        {
            levelToLoad = index;
        }

        internal static int LevelIndex(string name)
        {
            return Array.FindIndex(levels, l => l.name == name);
        }

        // Every root object not kept by DontDestroyOnLoad goes; the builder makes the new ones.
        static void LoadLevel(int index)
        {
            levelToLoad = -1;
            foreach (GameObject o in objects.Where(o => !o.transform.parent && !o.persistent).ToArray()) Remove(o);
            Application.loadedLevel = index;
            Application.loadedLevelName = levels[index].name;
            Console.WriteLine("LoadLevel " + index + " (" + levels[index].name + ")");
            int first = objects.Count;
            building = true;
            levels[index].build();
            building = false;
            foreach (GameObject o in objects.Skip(first).Where(o => !o.transform.parent).ToArray()) Wake(o);
        }

        /// <summary>
        /// Removal sends no OnDisable or OnDestroy in this stub, unlike Unity, which calls both on
        /// the behaviours it destroys.
        /// </summary>
        static void Remove(Object o)
        {
            if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            var go = (GameObject)o;
            foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
            go.transform.parent = null;
            foreach (Component component in go.components) component.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
        }

        // Awake once per component when its object is first active, then OnEnable; children follow.
        internal static void Wake(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) WakeOne(b);
            foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        internal static void WakeOne(MonoBehaviour b)
        {
            if (!b.awake)
            {
                b.awake = true;
                Call(b, "Awake");
            }
            if (b.enabled) Call(b, "OnEnable");
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b && b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, message);
        }

        // To every behaviour on the object, enabled or not, as the engine does for physics messages.
        internal static void SendTo(GameObject go, string message, object argument)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) Call(b, message, argument);
        }

        // Calls a message found by name, public or not, inherited or not; a message that returns
        // IEnumerator is started as a coroutine.
        internal static void Call(MonoBehaviour b, string message, params object[] arguments)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == arguments.Length);
                methods[(type, message)] = method;
            }
            if (method == null) return;
            object result;
            try
            {
                result = method.Invoke(b, arguments);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (result is IEnumerator routine) b.StartCoroutine(routine);
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            var r = new Routine { owner = owner, steps = steps };
            if (Advance(r)) routines.Add(r);
        }

        // One step; the routine then waits a frame, or the seconds it yields, of scaled time.
        static bool Advance(Routine r)
        {
            if (!r.steps.MoveNext()) return false;
            r.frame = frame;
            r.resumeAt = now + (r.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }
    }
}
