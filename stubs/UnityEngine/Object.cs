// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): a plain scene of objects, with no rendering and no physics.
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

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, original.transform.rotation);
        }

        /// <summary>A deep clone whose references into the original's hierarchy point at the clone's own parts.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(original, map);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Object copy in map.Values)
                for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(copy);
                        if (value is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(copy, mapped);
                        else if (value is Object[] array && array.Any(e => e != null && map.ContainsKey(e)))
                        {
                            var remapped = (Object[])array.Clone();
                            for (int i = 0; i < remapped.Length; i++)
                                if (remapped[i] != null && map.TryGetValue(remapped[i], out mapped)) remapped[i] = mapped;
                            f.SetValue(copy, remapped);
                        }
                    }
            foreach (Object copy in map.Values)
                if (copy is MonoBehaviour b && b.gameObject.activeInHierarchy) b.Call("Awake");
            return clone;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.active = source.activeSelf;
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component cc = c.Copy(copy);
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.parent = copy.transform;
            return copy;
        }

        /// <summary>
        /// Destruction is immediate: the object leaves the scene and compares equal to null at
        /// once, and no OnDestroy or OnDisable is called, unlike Unity, which sends those and
        /// finishes destroying only after the current update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) Destroy(child.gameObject);
                go.transform.parent = null;
                foreach (Component c in go.components) c.destroyed = true;
                World.objects.Remove(go);
            }
            else if (obj is Component c) c.gameObject.components.Remove(c);
            if (obj != null) obj.destroyed = true;
        }

        public static void Destroy(Object obj, float t)
        {
            if (t <= 0) Destroy(obj);
            else World.delayedDestroys.Add(new KeyValuePair<Object, float>(obj, t));
        }

        /// <summary>
        /// Keeps the root of the target's hierarchy even when given a child, whereas Unity's
        /// DontDestroyOnLoad works only on root objects and warns for a child.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : (GameObject)target;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return World.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    /// <summary>The scene: every GameObject that is not an asset, and what is to be destroyed later.</summary>
    static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> delayedDestroys = new List<KeyValuePair<Object, float>>();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            World.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// Only sets the flag: unlike Unity, no OnEnable or OnDisable is sent, and an object first
        /// activated here gets no Awake.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour b && activeInHierarchy) b.Call("Awake");
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        /// <summary>
        /// Components on inactive objects are included, unlike Unity, whose form of this call
        /// without arguments leaves them out.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        /// <summary>Calls the method, whatever its visibility, on each component that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no component handles is dropped silently, unlike Unity's default,
            // which logs an error when there is no receiver.
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToList()) c.Call(methodName, value);
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only; unlike Unity, a name containing '/' is not read as a
            // path through the hierarchy.
            return World.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return World.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

        internal virtual Component Copy(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal void Call(string methodName, object value = null)
        {
            string key = GetType().FullName + "." + methodName;
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = GetType(); method == null && t != null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                methods[key] = method;
            }
            if (method != null)
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        internal override Component Copy(GameObject owner)
        {
            var copy = (MonoBehaviour)base.Copy(owner);
            copy.started = false;
            copy.coroutines = new List<Coroutine>();
            return copy;
        }

        public void StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine, frame = Host.frameCount };
            if (coroutine.Step()) coroutines.Add(coroutine);
        }

        public static void print(object message) { Debug.Log(message); }
    }

    /// <summary>A running coroutine: resumed once per frame, or once its wait in scaled time is over.</summary>
    class Coroutine
    {
        internal IEnumerator routine;
        internal float wait;
        internal int frame;

        internal bool Step()
        {
            if (!routine.MoveNext()) return false;
            wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
            return true;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Position and rotation are plain world values: moving or turning a parent leaves its
        /// children where they were, unlike Unity, where children follow their parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        /// <summary>A direct child by name, active or not.</summary>
        public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name); }
        public Transform FindChild(string name) { return Find(name); }

        /// <summary>The old two-argument form: turns the object about a world axis by an angle in radians.</summary>
        public void RotateAround(Vector3 axis, float angle)
        {
            rotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * rotation;
        }

        public void LookAt(Transform target)
        {
            Vector3 d = (target.position - position).normalized;
            rotation = Quaternion.Euler(-Mathf.Asin(d.y) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }
}
