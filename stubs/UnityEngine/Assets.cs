// Stand-in for the Unity engine (written from what the scripts call, not Unity's code):
// resources, placeholder assets, sound, lines, camera and input.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Register(string path, Object asset) => assets[path] = asset;

        /// <summary>A prefab: each Instantiate calls build for a fresh object tree.</summary>
        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            assets[path] = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false) { prefab = build };
        }

        public static T Load<T>(string path) where T : Object
        {
            return assets.TryGetValue(path, out Object asset) ? asset as T : null;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>The speaker's stand-in: one line naming the clip.</summary>
        public void Play() => Console.WriteLine("sound: " + clip?.name);
    }

    public class LineRenderer : Component
    {
        readonly List<Vector3> points = new List<Vector3>();
        public float startWidth;

        public int positionCount
        {
            get => points.Count;
            set
            {
                while (points.Count < value)
                {
                    points.Add(default);
                }
                points.RemoveRange(value, points.Count - value);
            }
        }

        public void SetPosition(int index, Vector3 position) => points[index] = position;
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.roots.Select(root => root.GetComponentInChildren<Camera>()).FirstOrDefault(camera => camera != null);

        /// <summary>A plain fixed mapping: 100 screen pixels to one world unit.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3(position.x / 100f, position.y / 100f, position.z);
    }

    public static class Input
    {
        /// <summary>Set by the host: where the finger is, whether it went down this frame, whether it is held.</summary>
        public static Vector3 mousePosition;
        public static bool buttonDown, buttonHeld;

        public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;

        public static bool GetMouseButton(int button) => button == 0 && buttonHeld;
    }
}
