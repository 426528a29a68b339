// Stand-in for the Unity engine: objects, game objects, components, the transform hierarchy and
// the frame loop that calls the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool isDestroyed => destroyed;

        /// <summary>
        /// Destroys at once and calls no OnDestroy, where Unity waits until the end of the frame. A
        /// destroyed component also stays in its object's list, so GetComponent can still return
        /// it, though it compares equal to null.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                foreach (Transform child in gameObject.transform.children.ToArray())
                {
                    Destroy(child.gameObject);
                }
                gameObject.transform.SetParent(null);
                PlayerLoop.objects.Remove(gameObject);
            }
            obj.destroyed = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = a is null || a.isDestroyed;
            bool bIsNull = b is null || b.isDestroyed;
            return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        /// <summary>
        /// Only sets the flag: unlike Unity, no Awake runs when an object that was inactive while
        /// its scripts were added first becomes active, and OnEnable and OnDisable are never
        /// called.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour && activeInHierarchy)
            {
                PlayerLoop.Call(component, "Awake");
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        internal override bool isDestroyed => destroyed || gameObject.destroyed;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 localPosition;

        public Transform parent { get; private set; }

        // World space: a child follows its parent.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // Keeps the world position, as the engine's SetParent does by default.
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = worldPosition;
        }

        public Transform Find(string childName)
        {
            // Matches one direct child by name, where Unity also accepts a path of names split by
            // slashes.
            return children.FirstOrDefault(child => child.name == childName);
        }
    }

    /// <summary>
    /// The engine's frame loop: Start before a script's first Update, then Update every frame for
    /// the scripts on active objects, and time moving on by a fixed step.
    /// </summary>
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Clear()
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                Object.Destroy(gameObject);
            }
        }

        public static void Frame()
        {
            MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour script in scripts.Where(script => !script.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script != null && script.gameObject.activeInHierarchy)
                {
                    Call(script, "Update");
                }
            }
            Time.time += Time.deltaTime;
        }

        // A script's exception is printed and the loop goes on, as in the engine.
        internal static void Call(Component script, string methodName)
        {
            (Type, string) key = (script.GetType(), methodName);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                method = methods[key] = key.Item1.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                method?.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }
}
