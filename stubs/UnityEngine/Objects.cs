// Engine stand-in (not the engine): objects, components, behaviours and transforms, with only the
// members that the scripts in src/ call, each doing the plain thing. The frame loop that drives
// them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // False for null or destroyed objects, so scripts can write if (transform).
        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        // The object goes at the end of the frame.
        public static void Destroy(Object o)
        {
            Engine.doomed.Add(o);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            go.transform.root.gameObject.persistent = true;
        }

        // The active components of that type, in an array of that type.
        public static Object[] FindObjectsOfType(Type type)
        {
            Component[] found = Engine.objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
            Array result = Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return (Object[])result;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        internal bool activeInHierarchy
        {
            get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Animation animation
        {
            get { return GetComponent(typeof(Animation)) as Animation; }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            // Deactivating sends no OnDisable here, unlike Unity; only the coroutines of objects
            // that are now inactive are dropped.
            activeSelf = value;
            if (value) Engine.Wake(this);
            else Engine.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && !Engine.building && activeInHierarchy) Engine.WakeOne(behaviour);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // A component of that type, or of a type derived from it.
        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponentInChildren(Type type)
        {
            // This stub also searches inactive children, depth first, whereas Unity's
            // GetComponentInChildren returns a component only from an active object.
            return GetComponent(type) ?? transform.children.Select(c => c.gameObject.GetComponentInChildren(type)).FirstOrDefault(c => c != null);
        }

        // Only active objects; a name with '/' is a path from a root object.
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            if (path.Length == 1) return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
            GameObject found = Engine.objects.FirstOrDefault(o => !o.transform.parent && o.name == path[0] && o.activeSelf);
            for (int i = 1; i < path.Length && found; i++)
                found = found.transform.children.Select(c => c.gameObject).FirstOrDefault(o => o.name == path[i] && o.activeSelf);
            return found;
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }

        public Component GetComponentInChildren(Type type)
        {
            return gameObject.GetComponentInChildren(type);
        }

        public Animation animation
        {
            get { return GetComponent(typeof(Animation)) as Animation; }
        }

        public AudioSource audio
        {
            get { return GetComponent(typeof(AudioSource)) as AudioSource; }
        }

        public Rigidbody rigidbody
        {
            get { return GetComponent(typeof(Rigidbody)) as Rigidbody; }
        }

        public Camera camera
        {
            get { return GetComponent(typeof(Camera)) as Camera; }
        }

        public ParticleEmitter particleEmitter
        {
            get { return GetComponent(typeof(ParticleEmitter)) as ParticleEmitter; }
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                // Enabling sends OnEnable, but disabling sends no OnDisable here, unlike Unity,
                // which calls OnDisable when a behaviour goes from enabled to disabled.
                bool wasEnabled = isEnabled;
                isEnabled = value;
                if (value && !wasEnabled && this is MonoBehaviour b && b.awake && gameObject.activeInHierarchy) Engine.Call(b, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake;
        internal bool started;

        // The first step runs here; the rest run in the frame loop.
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine);
        }

        // Calls the method of that name, public or not, after delay seconds and then every rate seconds.
        public void InvokeRepeating(string methodName, float delay, float rate)
        {
            StartCoroutine(Repeat(methodName, delay, rate));
        }

        IEnumerator Repeat(string methodName, float delay, float rate)
        {
            yield return new WaitForSeconds(delay);
            while (true)
            {
                Engine.Call(this, methodName);
                yield return new WaitForSeconds(rate);
            }
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // Position is the parent's world position plus localPosition; a parent's rotation and scale
    // are not applied, and rotation is kept per object.
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            // The local position is kept, so the world position changes on reparenting; Unity's
            // parent setter keeps the world position and changes the local one.
            set
            {
                if (parentTransform) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value) value.children.Add(this);
            }
        }

        public Transform root
        {
            get { return parent ? parent.root : this; }
        }

        public Vector3 position
        {
            get { return parent ? parent.position + localPosition : localPosition; }
            set { localPosition = parent ? value - parent.position : value; }
        }

        public Quaternion rotation
        {
            get { return localRotation; }
            set { localRotation = value; }
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        public void RotateAroundLocal(Vector3 axis, float radians)
        {
            localRotation = localRotation * Quaternion.AngleAxis(radians * 180f / Mathf.PI, axis);
        }
    }
}
