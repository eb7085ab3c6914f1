// Stand-in for the Unity engine: objects, game objects, components, scripts and transforms, with only the members
// that the game's scripts and its host call. Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // Destroyed objects are false and equal to null, as in Unity.
        public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if ((object)a == null || (object)b == null) return !a && !b;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static Object Instantiate(Object original) { return Clone(original, null, Quaternion.identity); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }

        public static void Destroy(Object obj) { Engine.doomed.Add(obj); }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            var found = new List<T>();
            foreach (var g in Engine.objects) foreach (var c in g.components) if (c is T t && !c.destroyed) found.Add(t);
            return found.ToArray();
        }

        // Clones the whole hierarchy: new components with the original's public fields; references into the
        // hierarchy point at the clones and lists are copied. The root goes to the point, children keep their offsets.
        static Object Clone(Object original, Vector3? position, Quaternion rotation)
        {
            var root = original is Component ? ((Component)original).gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(root, null, map);
            object Mapped(object value) { return value is Object o && map.ContainsKey(o) ? map[o] : value; }
            foreach (var pair in map)
            {
                if (!(pair.Key is Component) || pair.Key is Transform) continue;
                foreach (var field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = field.GetValue(pair.Key);
                    if (value is IList list && !value.GetType().IsArray)
                    {
                        var copied = (IList)Activator.CreateInstance(value.GetType());
                        foreach (var item in list) copied.Add(Mapped(item));
                        value = copied;
                    }
                    field.SetValue(pair.Value, Mapped(value));
                }
            }
            if (position.HasValue)
            {
                var offset = position.Value - root.transform.position;
                foreach (var pair in map) if (pair.Value is Transform t) t.position = t.position + offset;
                copy.transform.rotation = rotation;
            }
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.parent = parent;
            foreach (var c in source.components) if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public static GameObject FindWithTag(string tag)
        {
            foreach (var g in Engine.objects) if (g.tag == tag && !g.destroyed) return g;
            return null;
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        // Public GUIStyle fields are filled as Unity's serializer does.
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            foreach (var field in type.GetFields())
            {
                if (field.FieldType == typeof(GUIStyle) && field.GetValue(c) == null) field.SetValue(c, new GUIStyle());
            }
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Light light { get { return GetComponent<Light>(); } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs the first step at once; the rest is resumed by the frames.
        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
    }

    // Positions and rotations are world values: a child moves only when a script moves it.
    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        List<Transform> children = new List<Transform>();
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        // Positive pitch looks down.
        public Vector3 forward
        {
            get
            {
                float yaw = rotation.eulerAngles.y * Mathf.Deg2Rad, pitch = rotation.eulerAngles.x * Mathf.Deg2Rad;
                return new Vector3(Mathf.Sin(yaw) * Mathf.Cos(pitch), -Mathf.Sin(pitch), Mathf.Cos(yaw) * Mathf.Cos(pitch));
            }
        }

        public void LookAt(Transform target)
        {
            float x = target.position.x - position.x, y = target.position.y - position.y, z = target.position.z - position.z;
            float yaw = MathF.Atan2(x, z), pitch = -MathF.Atan2(y, MathF.Sqrt(x * x + z * z));
            rotation = Quaternion.Euler(new Vector3(pitch / Mathf.Deg2Rad, yaw / Mathf.Deg2Rad, 0));
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }
}
