// Stand-in for the Unity engine, which cannot run here: only the members that the scripts and the
// other stand-ins call, kept to Unity's order of Awake, Start, Update, coroutines, Invoke and the
// end-of-frame Destroy. Engine.Run is the host call that runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
        internal Object Copy() => (Object)MemberwiseClone();

        /// <summary>
        /// Only GameObjects are queued; Destroy on a component or any other Object does nothing
        /// here, while Unity removes it.
        /// </summary>
        public static void Destroy(Object target)
        {
            if (target is GameObject gameObject) Engine.destroyQueue.Add(gameObject);
        }

        /// <summary>
        /// Takes only a GameObject and throws InvalidCastException for a component, where Unity
        /// keeps the component's object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keptOnLoad = true;

        // A fresh copy in the scene: references inside the copied hierarchy point at the copies,
        // and every field is set before Awake runs.
        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be copied here; the cast throws for a component or asset,
            // which Unity also accepts.
            var map = new Dictionary<Object, Object>();
            GameObject copy = ((GameObject)original).Clone(null, map);
            copy.name = original.name + "(Clone)";
            foreach (Component component in map.Values.OfType<Component>())
                for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(component) is Object value && map.TryGetValue(value, out Object mapped)) field.SetValue(component, mapped);
            copy.Awaken();
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool inScene => Engine.scene.Contains(this);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (!Resources.building) Engine.scene.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Awaken();
        }

        internal void Awaken()
        {
            foreach (Component component in components.ToList()) component.Wake();
            foreach (Transform child in transform.children.ToList()) child.gameObject.Awaken();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            component.Wake();
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws; any tag string is
        /// accepted.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        /// <summary>
        /// A method that no component has is skipped silently, whereas Unity by default logs an
        /// error; only methods without parameters are called.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToList()) Engine.Call(component, methodName);
        }

        internal GameObject Clone(Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            map[this] = copy;
            map[transform] = copy.transform;
            // Every field of a component is copied, private ones too, whereas Unity copies only
            // serialized fields.
            foreach (Component component in components.Skip(1))
            {
                Component clone = (Component)component.Copy();
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awake, started;

        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        // Awake runs once, when the component first sits on an active object in the scene.
        internal void Wake()
        {
            if (awake || !gameObject.activeInHierarchy || !gameObject.inScene) return;
            awake = true;
            Engine.Call(this, "Awake");
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => new Engine.Routine { owner = this, steps = routine }.Step();
        public void Invoke(string methodName, float time) => Engine.routines.Add(new Engine.Routine { owner = this, method = methodName, due = Engine.clock + time });
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.Euler(0, 0, 0);
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
        public Transform root => parent == null ? this : parent.root;
        public Vector3 position
        {
            // World position here is just the sum of local positions; parent rotation and scale
            // are ignored, unlike Unity.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Uses only this object's local rotation, where Unity turns the move by the world
        /// rotation.
        /// </summary>
        public void Translate(Vector3 translation) => position += localRotation * translation;
        public void LookAt(Transform target) => localRotation = Quaternion.LookRotation(target.position - position);
    }

    public static class Engine
    {
        public const float frame = 1 / 30f;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static double clock;
        static int frameCount;

        // The host call: runs the engine for the given seconds of real time, in frames of 1/30 s.
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds / frame - 0.001); i > 0; i--) Frame();
        }

        static void Frame()
        {
            Flush();
            frameCount++;
            Time.unscaledDeltaTime = frame;
            Time.deltaTime = frame * Time.timeScale;
            clock += Time.deltaTime;
            List<Component> live = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
            foreach (Component component in live.Where(c => !c.started))
            {
                component.started = true;
                if (Call(component, "Start") is IEnumerator routine) ((MonoBehaviour)component).StartCoroutine(routine);
            }
            foreach (Component component in live) if (component != null) Call(component, "Update");
            foreach (Routine routine in routines.ToList())
            {
                if (routine.owner == null) routines.Remove(routine);
                else if (frameCount >= routine.dueFrame && clock >= routine.due - 0.0001)
                {
                    routines.Remove(routine);
                    if (routine.method != null) Call(routine.owner, routine.method);
                    else routine.Step();
                }
            }
            Flush();
        }

        static void Flush()
        {
            foreach (GameObject gameObject in destroyQueue.ToList()) Remove(gameObject);
            destroyQueue.Clear();
        }

        internal static void Remove(GameObject gameObject)
        {
            if (gameObject.destroyed) return;
            foreach (Transform child in gameObject.transform.children.ToList()) Remove(child.gameObject);
            // OnDestroy runs even for components whose Awake never ran, whereas Unity calls it
            // only on objects that were once active.
            foreach (Component component in gameObject.components) Call(component, "OnDestroy");
            gameObject.transform.parent = null;
            gameObject.destroyed = true;
            gameObject.components.ForEach(c => c.destroyed = true);
            scene.Remove(gameObject);
        }

        internal static object Call(Component target, string method)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            // With DoNotWrapExceptions, an exception thrown in Awake, Update or any other call
            // ends Engine.Run, where Unity logs it and goes on with the frame.
            return info?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string method;
            public double due;
            public int dueFrame;

            // Runs to the next yield: null waits a frame, WaitForSeconds waits scaled time.
            public void Step()
            {
                if (!steps.MoveNext()) return;
                dueFrame = frameCount + 1;
                due = clock + (steps.Current is WaitForSeconds wait ? wait.seconds : 0);
                routines.Add(this);
            }
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = (target - current).magnitude;
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        System.Numerics.Quaternion rotation;
        const float radians = (float)Math.PI / 180;

        // Unity's order: z, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { rotation = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians) };
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            System.Numerics.Vector3 turned = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), q.rotation);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }
        internal static Quaternion LookRotation(Vector3 forward) => Euler(-(float)Math.Asin(forward.y / forward.magnitude) / radians, (float)Math.Atan2(forward.x, forward.z) / radians, 0);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime, unscaledDeltaTime;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; } = "";
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        // Removes every object that DontDestroyOnLoad did not keep.
        public static void LoadLevel(string name)
        {
            // Nothing of the named scene is loaded; only the objects not kept are removed, at
            // once, whereas Unity builds the new scene's objects.
            foreach (GameObject gameObject in Engine.scene.Where(g => g.transform.parent == null && !g.keptOnLoad).ToList()) Engine.Remove(gameObject);
            loadedLevelName = name;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept only in memory for this run, while Unity saves PlayerPrefs between runs.
        /// </summary>
        static readonly Dictionary<string, object> saved = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue) => saved.TryGetValue(key, out object value) ? (int)value : defaultValue;
        public static void SetInt(string key, int value) => saved[key] = value;
        public static string GetString(string key, string defaultValue) => saved.TryGetValue(key, out object value) ? (string)value : defaultValue;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, nearClipPlane = 0.3f;
    }

    public class Material : Object
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public void Play(string stateName) => Debug.Log(name + ": Animator plays " + stateName);
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Only logs; Unity would play the source's clip.
        /// </summary>
        public void Play() => Debug.Log(name + ": AudioSource plays");
        public void Stop() => Debug.Log(name + ": AudioSource stops");
        public void PlayOneShot(AudioClip clip) => Debug.Log(name + ": AudioSource plays once " + clip.name);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        float sliderValue;
        // Kept within 0..1, as Unity's default slider does.
        public float value { get => sliderValue; set => sliderValue = Math.Clamp(value, 0, 1); }
    }
}
