/*
 * Stand-in for the Unity engine's input, resources and scene loading. The host sets the mouse,
 * the held buttons and keys and the scroll; a button's down and up edges and the scroll hold for
 * one frame. Resources reads text files from Resources/ beside the program and gives the prefabs
 * that the host put under a path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { A, B, C, E, G, I, M, N, P, U, V, Y, Z }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static float scroll;
        public static readonly HashSet<string> keys = new HashSet<string>();
        static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];

        public static void SetMouseButton(int button, bool pressed)
        {
            (pressed ? down : up)[button] = held[button] != pressed;
            held[button] = pressed;
        }

        internal static void EndFrame()
        {
            Array.Clear(down);
            Array.Clear(up);
            scroll = 0;
        }

        public static bool GetMouseButton(int button) => held[button];
        public static bool GetMouseButtonDown(int button) => down[button];
        public static bool GetMouseButtonUp(int button) => up[button];
        public static bool GetKey(string name) => keys.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLowerInvariant());
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scroll : 0;
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject))
                return prefabs.GetValueOrDefault(path) as T;
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) } as T;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        // At the end of the frame every scene object is destroyed and the scene is built.
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Player.pendingScene = sceneName;
        }
    }
}
