// Stand-in for the Unity engine (written from what the scripts call, not Unity's code):
// objects, components and the hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Mimics Unity's object model: a GameObject owns a component list and a transform, parenting
    /// moves transforms between child lists and the scene roots, and activation passes to Engine
    /// for messages.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only GameObjects can be cloned here and any other Object fails the cast, while Unity
        /// also clones components and assets.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)Engine.Instantiate((GameObject)(Object)original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject clone = (GameObject)(Object)Instantiate(original);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return (T)(Object)clone;
        }

        /// <summary>
        /// A component passed here is ignored, while Unity removes it.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj is GameObject go)
            {
                Engine.DestroyLater(go, t);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, enabledSent, started;

        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Func<GameObject> prefab;
        internal bool destroyed;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            if (inScene)
            {
                Engine.roots.Add(transform);
            }
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent != null
            ? transform.parent.gameObject.activeInHierarchy : Engine.roots.Contains(transform));

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
                Engine.Wake(this);
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default;
            }
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found != null)
                {
                    break;
                }
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            if (value)
            {
                Engine.Wake(this);
            }
            else
            {
                Engine.Sleep(this);
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.roots.ToList().Select(root => FindActive(root.gameObject, name)).FirstOrDefault(go => go != null);
        }

        static GameObject FindActive(GameObject go, string name)
        {
            if (!go.activeSelf)
            {
                return null;
            }
            if (go.name == name)
            {
                return go;
            }
            return go.transform.children.Select(child => FindActive(child.gameObject, name)).FirstOrDefault(found => found != null);
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                received |= Engine.Send(behaviour, methodName, value);
            }
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;

        /// <summary>
        /// position and localPosition are independent fields here, unlike Unity, which keeps them
        /// in step.
        /// </summary>
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 position;
        public Quaternion rotation;

        public Transform parent
        {
            get => _parent;
            set => SetParent(value, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Detach();
            _parent = parent;
            (parent != null ? parent.children : Engine.roots).Add(this);
            if (gameObject.activeInHierarchy)
            {
                Engine.Wake(gameObject);
            }
            else
            {
                Engine.Sleep(gameObject);
            }
        }

        /// <summary>
        /// Only direct children are matched by exact name; Unity's Find also accepts a
        /// slash-separated path.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(child => child.name == name);

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        internal void Detach()
        {
            (_parent != null ? _parent.children : Engine.roots).Remove(this);
            _parent = null;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
