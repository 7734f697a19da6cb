// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Transform,
// RectTransform, Behaviour, MonoBehaviour, coroutines): a plain tree of objects and components,
// found by name and by "A/B/C" path from a root, with Unity's messages run by Engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 660, 661
namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>Removes the object, or the component, at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
                Engine.toDestroy.Add(obj);
        }

        public static T Instantiate<T>(T original) where T : Object => Clone(original, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Clone(original, root => { root.transform.position = position; root.transform.rotation = rotation; });

        /// <summary>Copies the object with its components and children, points references inside the
        /// copied tree at the copies, places it, then wakes it.</summary>
        static T Clone<T>(T original, System.Action<GameObject> place) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var copies = new Dictionary<Object, Object>();
            GameObject root = source.CloneTree(null, copies);
            root.name = source.name + "(Clone)";
            foreach (Component component in copies.Values.OfType<Component>())
                component.Remap(copies);
            place?.Invoke(root);
            Engine.Awaken(root);
            return (T)copies[original];
        }

        internal Object ShallowCopy() => (Object)MemberwiseClone();

        public static T FindObjectOfType<T>() where T : Object => Engine.Active<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        bool active = true;
        public Transform transform { get; private set; }

        /// <summary>A new object in the scene; a RectTransform among the types makes it a UI object.</summary>
        public GameObject(string name, params System.Type[] componentTypes)
        {
            this.name = name;
            transform = componentTypes.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        GameObject(GameObject source)
        {
            name = source.name;
            tag = source.tag;
            active = source.active;
            Engine.objects.Add(this);
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(this);
            copies[this] = copy;
            foreach (Component component in components)
            {
                var c = (Component)component.ShallowCopy();
                c.gameObject = copy;
                c.OnCopied();
                copy.components.Add(c);
                copies[component] = c;
                if (c is Transform t)
                {
                    copy.transform = t;
                    t.children = new List<Transform>();
                    t.SetParent(parent);
                }
            }
            foreach (Transform child in transform.children)
                child.gameObject.CloneTree(copy.transform, copies);
            return copy;
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            if (value)
                Engine.Awaken(this);
        }

        /// <summary>Finds an active object by name anywhere, or by an "A/B/C" path from a root.</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            GameObject found = Engine.objects.FirstOrDefault(o => o.name == parts[0] && o.activeInHierarchy
                && (parts.Length == 1 || o.transform.parent is null));
            for (int i = 1; i < parts.Length && found != null; i++)
                found = found.transform.children.Select(c => c.gameObject).FirstOrDefault(o => o.name == parts[i] && o.activeSelf);
            return found;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Awaken(this);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
                return default;
            T own = GetComponent<T>();
            if (own != null)
                return own;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                    return found;
            }
            return default;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        /// <summary>Called on a fresh copy made by Instantiate, to give it state of its own.</summary>
        internal virtual void OnCopied() { }

        /// <summary>Points fields that refer into the copied tree at the copies.</summary>
        internal void Remap(Dictionary<Object, Object> copies)
        {
            const System.Reflection.BindingFlags fields = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
            for (System.Type type = GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(fields))
                    if (field.GetValue(this) is Object value && copies.TryGetValue(value, out Object copy))
                        field.SetValue(this, copy);
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>Hangs this under parent (null for a root), keeping its local values.</summary>
        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        // Positions follow the parents' positions and rotations; scale only shows or hides UI here.
        public Vector3 position
        {
            get => parent is null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 up => rotation * Vector3.up;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override void OnCopied()
        {
            awoken = false;
            started = false;
        }

        /// <summary>Calls the method of that name after time seconds of scaled time.</summary>
        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Pending(this, methodName, time));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine) => routine.done = true;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done;
        float scaledWait;
        double realResume;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        /// <summary>Runs the routine to its next yield and notes what it waits for.</summary>
        internal void Step()
        {
            bool more = false;
            Engine.Safely(() => more = routine.MoveNext(), owner.GetType().Name + " coroutine");
            done = done || !more;
            scaledWait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            realResume = routine.Current is WaitForSecondsRealtime r ? Time.realtime + r.seconds : 0;
        }

        /// <summary>Counts down the wait for this frame and steps the routine once it is over.</summary>
        internal void Tick()
        {
            scaledWait -= Time.deltaTime;
            if (scaledWait <= 1e-6f && Time.realtime >= realResume - 1e-6)
                Step();
        }
    }
}
