// Plain stand-in for the Unity engine (UnityEngine): time, input, application, log, PlayerPrefs, Resources, WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, unscaledDeltaTime, time, unscaledTime, timeSinceLevelLoad, timeScale = 1;
        public static int frameCount;
    }

    public enum KeyCode { Escape, V, C }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), next = new HashSet<KeyCode>();
        static bool mouseDown, mouseUp, nextDown, nextUp;
        public static Vector3 mousePosition;

        internal static void Press(KeyCode k) { next.Add(k); }
        internal static void Mouse(bool pressed) { if (pressed) nextDown = true; else nextUp = true; }
        internal static void Clear() { down.Clear(); next.Clear(); mouseDown = mouseUp = nextDown = nextUp = false; }
        /// <summary>What the host pressed before this frame counts during it, and only then.</summary>
        internal static void NewFrame()
        {
            down.Clear(); down.UnionWith(next); next.Clear();
            mouseDown = nextDown; mouseUp = nextUp; nextDown = nextUp = false;
        }
        public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
        /// <summary>
        /// Only button 0 is ever reported here; Unity also tracks the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int b) { return b == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int b) { return b == 0 && mouseUp; }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static void LoadLevel(string name) { StandIn.pendingLevel = name; }
        public static void Quit() { StandIn.QuitRequested = true; Debug.Log("Application.Quit"); }
        /// <summary>
        /// Only logs the address here; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { StandIn.Write("" + message); }
        public static void LogError(object message) { StandIn.Write("Error: " + message); }
        public static void LogException(Exception e) { StandIn.Write("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim()); }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Returns the machine name here; Unity returns a device-specific identifier, not the host
        /// name.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
    }

    /// <summary>Kept in a JSON file beside the program, or where UNITY_PLAYERPREFS names.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;
        public static string FilePath
        {
            get
            {
                var env = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
                return string.IsNullOrEmpty(env) ? Path.Combine(AppContext.BaseDirectory, "playerprefs.prefs") : env;
            }
        }
        static string loadedFrom;
        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(loadedFrom) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(loadedFrom)) : new Dictionary<string, JsonElement>();
                }
                return values;
            }
        }
        static void Set(string key, object v) { Values[key] = JsonSerializer.SerializeToElement(v); Save(); }
        public static void SetInt(string key, int v) { Set(key, v); }
        public static void SetFloat(string key, float v) { Set(key, v); }
        public static void SetString(string key, string v) { Set(key, v); }
        public static int GetInt(string key, int d = 0) { JsonElement e; return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? (int)e.GetDouble() : d; }
        public static float GetFloat(string key, float d = 0) { JsonElement e; return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? (float)e.GetDouble() : d; }
        public static string GetString(string key, string d = "") { JsonElement e; return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : d; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void Save() { File.WriteAllText(loadedFrom, JsonSerializer.Serialize(values)); }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type type)
        {
            var prefab = StandIn.Prefab(path);
            if (prefab != null) return prefab;
            foreach (var ext in new[] { ".json", ".txt", ".bytes" })
            {
                var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if (File.Exists(file)) return new TextAsset { name = path, text = File.ReadAllText(file) };
            }
            // A path with no prefab or file still gives a sprite or a blank 1x1 texture here, and
            // null only for GameObject or TextAsset; Unity returns null whenever nothing is found.
            if (type == typeof(Sprite)) return new Sprite { name = path, texture = new Texture2D(1, 1) { name = path } };
            if (type == typeof(GameObject) || type == typeof(TextAsset)) return null;
            return new Texture2D(1, 1) { name = path };
        }
    }

    /// <summary>A GET through HttpClient, so the standard http_proxy setting applies.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<byte[]> task;
        public string url;
        public WWW(string url)
        {
            this.url = url;
            task = client.GetByteArrayAsync(url);
        }
        /// <summary>The network answers at once here: the first look waits for the reply (10 s at most).</summary>
        public bool isDone { get { ((System.IAsyncResult)task).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(10)); return true; } }
        public string error { get { return task.IsFaulted ? task.Exception.InnerException.Message : null; } }
        /// <summary>Empty when the request failed; error then says why.</summary>
        public byte[] bytes { get { return isDone && task.Status == TaskStatus.RanToCompletion ? task.Result : new byte[0]; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture { get { var t = new Texture2D(1, 1) { name = url }; t.LoadImage(bytes); return t; } }
        public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }
    }

    public class Texture : Object { public int width, height; }
    public enum TextureFormat { RGB24, ARGB32 }
    public class Texture2D : Texture
    {
        public byte[] data;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
        /// <summary>
        /// Only keeps the bytes here, and width and height stay as they were; Unity decodes PNG or
        /// JPG data and resizes the texture to match.
        /// </summary>
        public bool LoadImage(byte[] bytes) { data = bytes; return bytes.Length > 0; }
    }
    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, name = texture == null ? "" : texture.name }; }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public static class GUI
    {
        public static string TextArea(Rect position, string text) { StandIn.GuiText = text; return text; }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public struct RaycastHit { public Vector3 point; }
    public static class Physics
    {
        /// <summary>
        /// Never hits anything here; Unity tests the ray against the scene's colliders.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { hit = new RaycastHit(); return false; }
    }
}
