// Stand-in for the Unity engine (not the real one): objects, components and behaviours, with the
// members that the game's scripts call and the few that the host needs to build a level.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// GameObjects join the engine's object list when created and leave it when destroyed. Their
    /// components are woken as they are added, unless a level is being built.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

        /// <summary>
        /// In this stub, destruction takes effect at once, sends no OnDestroy and leaves child
        /// objects alive. Unity destroys at the end of the frame and destroys the children too.
        /// </summary>
        public static void Destroy(Object o)
        {
            GameObject go = o as GameObject;
            if (go != null)
            {
                go.destroyed = true;
                Engine.objects.Remove(go);
                foreach (Component c in go.components) c.destroyed = true;
            }
            else if (o is Component && !(o is Transform))
            {
                o.destroyed = true;
                ((Component)o).gameObject.components.Remove((Component)o);
            }
        }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o is Component ? ((Component)o).gameObject : o as GameObject;
            if (go != null) go.kept = true;
        }

        // Copies the original's object, named NAME(Clone), with copies of its components.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            // MemberwiseClone makes shallow copies, so a copied field that refers to the
            // original's objects still points at them; Unity repoints such references to the
            // clone. Child objects are not copied here.
            foreach (Component c in source.components)
                if (!(c is Transform)) copy.Add((Component)c.MemberwiseClone());
            return original is Component ? (Object)copy.GetComponent(original.GetType()) : copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool live)
        {
            this.name = name;
            Add(new Transform());
            if (live) Engine.objects.Add(this);
        }

        public static GameObject Find(string name) { return Engine.objects.Find(g => g.name == name); }

        public Transform transform { get { return (Transform)components[0]; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Light light { get { return GetComponent<Light>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
        public IEnumerable<Component> GetComponents() { return components; }

        // For the host: adds a component; it is woken at once unless a level is being built.
        public T AddComponent<T>() where T : Component, new() { T c = new T(); Add(c); return c; }
        internal void Add(Component c)
        {
            c.gameObject = this;
            // In this stub, the name is copied once, so a later rename of the object leaves its
            // components' names unchanged; in Unity, a component's name is always its object's
            // name.
            c.name = name;
            c.destroyed = false;
            Behaviour b = c as Behaviour;
            if (b != null) b.started = b.awoken = false;
            components.Add(c);
            if (!Engine.building) Engine.Awake(c);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Light light { get { return gameObject.light; } }
        public GUIText guiText { get { return gameObject.guiText; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started, awoken;
    }

    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout = true;
        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        }
    }

    public class Transform : Component
    {
        // A child's position keeps its offset from its parent, turned with the parent; its rotation is
        // its own. Set, the parent leaves the child where it is.
        Transform parentTransform;
        Vector3 offset;
        public Transform parent
        {
            get { return parentTransform; }
            set { Vector3 at = position; parentTransform = value; position = at; }
        }
        public Vector3 position
        {
            get { return parentTransform == null ? offset : parentTransform.position + parentTransform.rotation * offset; }
            set { offset = parentTransform == null ? value : Unturn(parentTransform.rotation) * (value - parentTransform.position); }
        }
        static Quaternion Unturn(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
        /// <summary>
        /// In this stub, rotation and localScale stay the child's own under a parent; in Unity,
        /// both follow the parent.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
