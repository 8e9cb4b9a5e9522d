// Stand-in for the Unity engine: objects, components, game objects and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public virtual string name { get; set; }

        /// <summary>
        /// Any non-null object counts as true in this stub, while Unity also gives false for a
        /// destroyed object.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null;

        // Calls the named method, whatever its access, as the engine sends its messages.
        public virtual void SendMessage(string methodName)
        {
            // A type without the method is skipped silently here, while Unity by default logs an
            // error when no receiver is found.
            for (var t = GetType(); t != null; t = t.BaseType)
            {
                var method = t.GetMethod(methodName, Declared, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }

        // Sets a serialized field by name, as loading a scene does.
        public void SetField(string field, object value)
        {
            for (var t = GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, Declared);
                if (f != null)
                {
                    f.SetValue(this, value);
                    return;
                }
            }
            throw new MissingFieldException(GetType().Name, field);
        }

        /// <summary>
        /// Position and rotation are ignored in this stub, unlike Unity, which places the copy with
        /// them.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
            => Instantiate(original, parent);

        // Copies the component's whole GameObject under parent and returns the copy's component.
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var copies = new Dictionary<Object, Object>();
            var root = Clone(((Component)(Object)original).gameObject, copies);
            foreach (var (source, copy) in copies.Where(pair => pair.Key is Component))
                for (var t = source.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(Declared).Where(f => !f.IsDefined(typeof(NonSerializedAttribute))))
                    {
                        var value = f.GetValue(source);
                        f.SetValue(copy, value is Object o && copies.TryGetValue(o, out var c) ? c : value);
                    }
            root.transform.SetParent(parent);
            return (T)copies[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(source.name, source.transform.GetType());
            copy.SetActive(source.activeSelf);
            copies[source] = copy;
            foreach (var c in source.components)
                copies[c] = c is Transform ? copy.transform : copy.AddComponent(c.GetType());
            for (int i = 0; i < source.transform.childCount; i++)
                Clone(source.transform.GetChild(i).gameObject, copies).transform.SetParent(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        [NonSerialized]
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs the routine, and each routine it yields, to its end at once; each yield is a frame.
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
                if (routine.Current is IEnumerator inner)
                    StartCoroutine(inner);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            var transformType = components.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform);
            transform = (Transform)AddComponent(transformType);
            foreach (var type in components.Where(type => type != transformType))
                AddComponent(type);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Only the flag changes in this stub; Unity also sends OnEnable or OnDisable to the
        /// object's components.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            // No Awake is sent on adding a component in this stub, unlike Unity, which calls it at
            // once on an active object.
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public override void SendMessage(string methodName)
        {
            foreach (var component in components.ToList())
                component.SendMessage(methodName);
        }
    }

    public class Transform : Component
    {
        [NonSerialized]
        Transform _parent;
        [NonSerialized]
        readonly List<Transform> _children = new List<Transform>();

        public Vector3 localPosition;

        public Transform parent => _parent;

        public int childCount => _children.Count;

        public Transform GetChild(int index) => _children[index];

        public Transform Find(string name) => _children.FirstOrDefault(c => c.name == name);

        public void SetParent(Transform parent)
        {
            _parent?._children.Remove(this);
            _parent = parent;
            parent?._children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
    }
}
