// Stand-in for the Unity 5 engine's objects (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour): a plain stand-in, not a rebuilt Unity. Only what the game and example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object hierarchy. Instantiate clones a whole hierarchy through Copy, then
    /// Remap points copied references at the clone's own parts. Each GameObject adds itself to the
    /// Engine list that Find searches.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        // Clones the whole hierarchy; references inside the clone point at the clone's own parts.
        public static Object Instantiate(Object original)
        {
            var source = original is Component c ? c.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            var clone = Copy(source.transform, null, map);
            // Copies only public fields that are not readonly, while Unity also copies private
            // fields marked SerializeField.
            foreach (var pair in map)
                foreach (var field in pair.Key.GetType().GetFields().Where(f => !f.IsStatic && !f.IsInitOnly))
                    field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
            return original is Component ? map[original] : clone;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var clone = Instantiate(original);
            var t = clone is Component c ? c.transform : ((GameObject)clone).transform;
            t.position = position;
            t.rotation = rotation;
            return clone;
        }

        public static void DontDestroyOnLoad(Object target) =>
            (target is Component c ? c.gameObject : (GameObject)target).keep = true;

        static GameObject Copy(Transform source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.gameObject.name) { tag = source.gameObject.tag };
            go.activeSelf = source.gameObject.activeSelf;
            go.transform.SetParent(parent);
            map[source.gameObject] = go;
            map[source] = go.transform;
            foreach (var c in source.gameObject.components.Where(c => c is not Transform))
                map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType()));
            foreach (var child in source.children)
                Copy(child, go.transform, map);
            return go;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out var mapped) ? mapped : o;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy =>
            activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy)
                Engine.Enabled(this);
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (var b in components.OfType<Behaviour>().ToList())
                Engine.Send(b, methodName, value);
        }

        /// <summary>
        /// Matches the plain name only, unlike Unity, which also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation;

        // position = parent's + local
        public Vector3 position
        {
            // Ignores the parent's rotation and scale, which Unity applies when it turns a local
            // position into a world position.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // Keeps the local position.
        public void SetParent(Transform newParent)
        {
            // Unity's SetParent keeps the world position by default instead.
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Transform FindChild(string childName) => children.FirstOrDefault(c => c.gameObject.name == childName);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            StartCoroutine(Repeat(methodName, time, repeatRate));

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Engine.Send(this, methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
