// Stand-in for the Unity engine (not the real one): the host's side of it. The host registers the
// levels, loads one, reports contacts and runs frames; each frame sends the scripts' messages in
// Unity's order and runs their coroutines.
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
        public const float FrameTime = 1 / 30f;

        class Routine { public MonoBehaviour owner; public IEnumerator steps; public int frame; public double wakeAt; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        static readonly SortedDictionary<int, KeyValuePair<string, Action>> levels = new SortedDictionary<int, KeyValuePair<string, Action>>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Action> contacts = new List<Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int? pendingLevel;
        static int frame;
        static double time;

        // What the scripts asked of the device ("level N NAME", "movie NAME", "url ADDRESS", "quit").
        public static readonly List<string> Reports = new List<string>();
        // What the last frame's GUI drew.
        public static readonly List<GUI.Drawn> Drawn = new List<GUI.Drawn>();

        public static void RegisterLevel(int index, string name, Action build)
        {
            levels[index] = new KeyValuePair<string, Action>(name, build);
        }

        public static int LevelIndex(string nameOrIndex)
        {
            int index;
            if (int.TryParse(nameOrIndex, out index)) return index;
            return levels.First(l => l.Value.Key == nameOrIndex).Key;
        }

        // Starts afresh: no objects, routines, saved preferences, input or reports.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) Object.Destroy(go);
            routines.Clear();
            contacts.Clear();
            Reports.Clear();
            Drawn.Clear();
            pendingLevel = null;
            frame = 0;
            time = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            PlayerPrefs.prefs.Clear();
            Input.Lift();
            Input.acceleration = Vector3.zero;
            Input.deviceOrientation = DeviceOrientation.Unknown;
            Screen.orientation = ScreenOrientation.LandscapeLeft;
            Application.platform = RuntimePlatform.IPhonePlayer;
            AudioListener.pause = false;
            RenderSettings.skybox = null;
            MediaPlayerBinding.Reset();
        }

        // Destroys every object not kept by DontDestroyOnLoad, builds the level, then wakes it.
        public static void LoadLevel(int index)
        {
            foreach (GameObject go in objects.Where(g => !g.kept).ToList()) Object.Destroy(go);
            Application.loadedLevel = index;
            int before = objects.Count;
            building = true;
            try { levels[index].Value(); }
            finally { building = false; }
            foreach (GameObject go in objects.Skip(before).ToList())
                foreach (Component c in go.components.ToList()) Awake(c);
            Report("level " + index + " " + levels[index].Key);
        }

        internal static void RequestLevel(int index) { pendingLevel = index; }

        // An object that is not in any level, for prefabs.
        public static GameObject Prefab(string name) { return new GameObject(name, false); }

        // The physics engine's report that two objects touch: sent in the next frame, to both, if both
        // have a collider; false, and none sent, otherwise.
        public static bool Contact(GameObject a, GameObject b, bool trigger)
        {
            if (!a.GetComponent<Collider>() || !b.GetComponent<Collider>()) return false;
            contacts.Add(() => { Touching(a, b, trigger); Touching(b, a, trigger); });
            return true;
        }
        static void Touching(GameObject self, GameObject other, bool trigger)
        {
            object argument = trigger ? (object)other.GetComponent<Collider>()
                : new Collision { gameObject = other };
            foreach (MonoBehaviour b in self.components.OfType<MonoBehaviour>().ToList())
                if (!b.destroyed) Send(b, trigger ? "OnTriggerEnter" : "OnCollisionEnter", argument);
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                IEnumerator start = Send(b, "Start") as IEnumerator;
                if (start != null) StartCoroutine(b, start);
            }
            foreach (Action contact in contacts.ToList()) contact();
            contacts.Clear();
            SendAll("Update");
            foreach (Routine r in routines.ToList())
            {
                if (r.owner.destroyed) routines.Remove(r);
                else if (frame > r.frame && time + 1e-6 >= r.wakeAt && !Step(r)) routines.Remove(r);
            }
            SendAll("LateUpdate");
            Drawn.Clear();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
            {
                GUI.matrix = Matrix4x4.identity;
                GUI.color = Color.white;
                Send(b, "OnGUI");
            }
            Input.EndFrame();
            if (pendingLevel.HasValue)
            {
                int index = pendingLevel.Value;
                pendingLevel = null;
                LoadLevel(index);
            }
        }

        internal static void Report(string line) { Reports.Add(line); }

        // The live objects of the loaded level and the kept ones.
        public static IEnumerable<GameObject> Objects { get { return objects; } }

        // Enabled behaviours of live objects, checked again as each is reached.
        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject go in objects.ToList())
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                    if (!b.destroyed && b.enabled) yield return b;
        }
        static void SendAll(string message)
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Send(b, message);
        }

        internal static void Awake(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null || b.awoken) return;
            b.awoken = true;
            if (b is MonoBehaviour) Send((MonoBehaviour)b, "Awake");
        }

        internal static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                methods[key] = m;
            }
            return m;
        }

        static object Send(MonoBehaviour b, string message, params object[] arguments)
        {
            MethodInfo m = Method(b.GetType(), message);
            if (m == null) return null;
            try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : arguments); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        // The first step runs at once; the rest in later frames, as each yield asks.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            if (Step(r)) routines.Add(r);
        }
        static bool Step(Routine r)
        {
            if (!r.steps.MoveNext()) return false;
            WaitForSeconds wait = r.steps.Current as WaitForSeconds;
            r.frame = frame;
            r.wakeAt = time + (wait != null ? wait.seconds : 0);
            return true;
        }
    }
}
