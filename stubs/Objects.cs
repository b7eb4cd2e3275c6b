// Stand-in for the Unity engine's object model: objects, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal virtual bool Dead => false;

        static bool Gone(Object o) => o is null || o.Dead;
        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);
        public override string ToString() => name;

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }

        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).Cast<Object>().FirstOrDefault();
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        /// <summary>
        /// Components of active scene objects, in an array of the asked type
        /// </summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.Components<Component>().Where(type.IsInstanceOfType).ToArray();
            var array = Array.CreateInstance(type, found.Length);
            Array.Copy(found, array, found.Length);
            return (Object[])array;
        }

        /// <summary>
        /// Live copy of a prefab or scene object and its children, fields copied and pointed at the copies
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            // Only GameObjects can be copied here, since the cast fails for a component; Unity
            // also instantiates components, and it names the copy with a "(Clone)" suffix, where
            // Copy keeps the name.
            var copy = Copy((GameObject)(Object)original, null, map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (var type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(pair.Key);
                        field.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out var mapped) ? mapped : value);
                    }
                }
            }
            // The rotation argument is ignored, where Unity applies it. Every field, private ones
            // included, is copied above, where Unity copies only serialized ones.
            copy.transform.position = position;
            foreach (var behaviour in map.Values.OfType<MonoBehaviour>().Where(b => b.gameObject.activeInHierarchy))
            {
                Engine.Awake(behaviour);
            }
            return (T)(Object)copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name, original.transform.GetType()) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            // localScale is not copied; Unity's copy keeps the original's scale.
            copy.transform.eulerAngles = original.transform.eulerAngles;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.components.Skip(1))
            {
                map[component] = copy.AddComponent(component.GetType());
            }
            foreach (var child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform, map);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool kept, destroyed;
        internal List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            var rect = components.Contains(typeof(RectTransform));
            AddComponent(rect ? typeof(RectTransform) : typeof(Transform));
            foreach (var type in components.Where(t => t != typeof(RectTransform) && t != typeof(Transform)))
            {
                AddComponent(type);
            }
            Engine.objects.Add(this);
        }

        internal override bool Dead => destroyed;
        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>()
        {
            // Inactive children are searched too; Unity's default skips inactive objects.
            return components.OfType<T>().Concat(transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()))
                .FirstOrDefault(c => c != null);
        }

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal override bool Dead => gameObject.destroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public override string ToString() => gameObject.name;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        Vector3 _eulerAngles;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        /// <summary>
        /// Local Euler angles, kept in 0..360
        /// </summary>
        public Vector3 eulerAngles
        {
            get => _eulerAngles;
            // These are local angles, while Unity's eulerAngles is the world rotation and
            // localEulerAngles the local one; LookAt sets them the same local way.
            set => _eulerAngles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Quaternion rotation => parent == null ? Quaternion.Euler(_eulerAngles) : parent.rotation * Quaternion.Euler(_eulerAngles);

        public Vector3 position
        {
            // Parent scale is ignored here; Unity scales a child's local position by it.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;

        static float Wrap(float angle) => (angle % 360 + 360) % 360;

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            // localPosition is kept, so the world position changes; Unity's SetParent keeps the
            // world position by default.
            parent = newParent;
            newParent?.children.Add(this);
        }

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 point)
        {
            var d = point - position;
            var pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
            eulerAngles = new Vector3((float)pitch * Mathf.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta, anchoredPosition;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
        public void StopAllCoroutines() => Engine.Stop(this);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Repeat(methodName, time, repeatRate));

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

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool stopped;
        internal int frame;
        internal float scaledUntil, realUntil;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        internal bool realtime;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float time) : base(time) => realtime = true;
    }
}
