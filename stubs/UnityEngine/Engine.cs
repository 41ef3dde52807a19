// Stand-in for the Unity engine (written from what the scripts call, not Unity's code): the
// scene, the messages sent to scripts and the frame loop, driven by the host program.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(MonoBehaviour behaviour, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(GameObject go, double due)> destroys = new List<(GameObject, double)>();
        static double now;
        static int building;

        /// <summary>The objects at the scene root, in hierarchy order.</summary>
        public static IReadOnlyList<Transform> Roots => roots;

        /// <summary>Empties the scene, for a fresh start.</summary>
        public static void Reset()
        {
            roots.Clear();
            behaviours.Clear();
            invokes.Clear();
            destroys.Clear();
            now = 0;
        }

        /// <summary>Builds a tree with its messages held back, then wakes it once it is whole.</summary>
        public static GameObject Build(Func<GameObject> build)
        {
            building++;
            GameObject root;
            try
            {
                root = build();
            }
            finally
            {
                building--;
            }
            Wake(root);
            return root;
        }

        /// <summary>Runs one frame of dt seconds: Starts, Updates, due Invokes, due Destroys.</summary>
        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            now += dt;
            List<MonoBehaviour> pending;
            while ((pending = behaviours.Where(b => b.enabledSent && !b.started).ToList()).Count > 0)
            {
                foreach (MonoBehaviour behaviour in pending.Where(b => b.enabledSent && !b.started))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToList().Where(b => b.enabledSent && b.started))
            {
                Send(behaviour, "Update");
            }
            foreach (var call in invokes.Where(i => i.due <= now + 1e-6).ToList())
            {
                invokes.Remove(call);
                if (!call.behaviour.gameObject.destroyed)
                {
                    Send(call.behaviour, call.method);
                }
            }
            foreach (var destroy in destroys.Where(d => d.due <= now + 1e-6).ToList())
            {
                destroys.Remove(destroy);
                DestroyNow(destroy.go);
            }
        }

        internal static GameObject Instantiate(GameObject original)
        {
            return Build(() =>
            {
                GameObject clone = original.prefab();
                clone.name = original.name + "(Clone)";
                return clone;
            });
        }

        internal static void Invoke(MonoBehaviour behaviour, string method, float time)
        {
            invokes.Add((behaviour, method, now + time));
        }

        internal static void DestroyLater(GameObject go, float time)
        {
            destroys.Add((go, now + time));
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            go.transform.Detach();
            Sleep(go);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            behaviours.RemoveAll(b => b.gameObject == go);
            foreach (Transform child in go.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        /// <summary>Sends Awake and OnEnable to the behaviours of go and its children that are active.</summary>
        internal static void Wake(GameObject go)
        {
            if (building > 0 || !go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }
                if (!behaviour.enabledSent && go.activeInHierarchy)
                {
                    behaviour.enabledSent = true;
                    Send(behaviour, "OnEnable");
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        /// <summary>Sends OnDisable to the enabled behaviours of go and its children that are no longer active.</summary>
        internal static void Sleep(GameObject go)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (behaviour.enabledSent && !go.activeInHierarchy)
                {
                    behaviour.enabledSent = false;
                    Send(behaviour, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Sleep(child.gameObject);
            }
        }

        /// <summary>Calls the method by name, private ones too; false when the behaviour has none.</summary>
        internal static bool Send(MonoBehaviour behaviour, string method, object value = null)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null)
            {
                return false;
            }
            try
            {
                info.Invoke(behaviour, info.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, a script's exception is logged and the frame goes on.
                Debug.Log(e.InnerException);
            }
            return true;
        }
    }
}
