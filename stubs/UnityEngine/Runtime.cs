// A plain stand-in for the Unity engine (not Unity's code): time, input, screen, camera, prefs, resources,
// the application, and the renderers and sounds, which only hold their state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Static engine state that the host drives from outside, plus components that record calls
    /// instead of rendering or playing anything.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1, deltaTime, time, fixedDeltaTime = 0.02f;

        // Scaled time: with timeScale 0 it stands still.
        internal static void Advance(float frame)
        {
            deltaTime = frame * timeScale;
            time += deltaTime;
        }
    }

    /// <summary>
    /// These members number from zero, unlike Unity's KeyCode, where Escape is 27 and A is 97, so
    /// cast values differ.
    /// </summary>
    public enum KeyCode { None, Escape, Space, Return, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>The host delivers the mouse, keys and wheel; a press or key lasts one frame.</summary>
    public static class Input
    {
        static bool held, pressed, released;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static float wheel;

        public static Vector3 mousePosition { get; set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && released;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// GetKey is true only in the frame a key is pressed; Unity's stays true while the key is
        /// held.
        /// </summary>
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Any other axis name gives 0, where Unity throws an ArgumentException for an axis that is
        /// not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? wheel : 0;

        // No touch screen here.
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => throw new ArgumentOutOfRangeException(nameof(index));

        public static void SetMouseButton(bool down)
        {
            pressed |= down && !held;
            released |= !down && held;
            held = down;
        }
        public static void PressKey(KeyCode key) => keys.Add(key);
        public static void Scroll(float delta) => wheel = delta;

        internal static void EndFrame()
        {
            pressed = released = false;
            keys.Clear();
            wheel = 0;
        }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen
    {
        public static int width = 1900, height = 1200;
        public static int sleepTimeout;
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5;
        public float nearClipPlane = 0.3f;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

        // An orthographic camera looking along z.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // The orthographic flag and the camera's rotation are ignored; Unity projects through
            // the camera's own view.
            float unit = orthographicSize * 2 / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float unit = orthographicSize * 2 / Screen.height;
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / unit + Screen.width / 2f, (p.y - c.y) / unit + Screen.height / 2f, p.z - c.z);
        }
    }

    /// <summary>Kept in a plain file, one "key, type, value" line a key, written by Save().</summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, object> values;

        public static string path
        {
            get => file ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "EpicBridgeBuilder", "prefs.txt");
            set { file = value; values = null; }
        }

        static Dictionary<string, object> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, object>();
            if (File.Exists(path))
                foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
                    values[f[0]] = f[1] == "int" ? int.Parse(f[2]) : f[1] == "float" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
            return values;
        }

        public static int GetInt(string key, int defaultValue = 0) => Values().TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Values().TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values().TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Values()[key] = value;
        public static void SetFloat(string key, float value) => Values()[key] = value;
        public static void SetString(string key, string value) => Values()[key] = value;
        public static bool HasKey(string key) => Values().ContainsKey(key);
        public static void DeleteKey(string key) => Values().Remove(key);

        public static IEnumerable<string> Lines() => Values().OrderBy(p => p.Key, StringComparer.Ordinal).Select(p =>
            p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture));

        /// <summary>
        /// Nothing reaches the file except through Save; Unity also writes the prefs when the
        /// application quits.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, Lines());
        }
    }

    /// <summary>Prefabs that the host registers under their Resources paths.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Add(string path, GameObject prefab)
        {
            Engine.MakeAsset(prefab);
            assets[path] = prefab;
        }
        public static Object Load(string path, Type systemTypeInstance) =>
            assets.TryGetValue(path, out Object asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { Arabic, English, French, German, Portuguese, Russian, Spanish, Turkish, Unknown }

    public static class Application
    {
        static readonly Dictionary<string, SystemLanguage> languages = new Dictionary<string, SystemLanguage>
        {
            { "ar", SystemLanguage.Arabic }, { "en", SystemLanguage.English }, { "fr", SystemLanguage.French }, { "de", SystemLanguage.German },
            { "pt", SystemLanguage.Portuguese }, { "ru", SystemLanguage.Russian }, { "es", SystemLanguage.Spanish }, { "tr", SystemLanguage.Turkish },
        };

        public static int targetFrameRate;
        // No network on these machines; only a test's own call may set it.
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;
        public static bool quitRequested { get; set; }

        // The language of the machine's culture.
        public static SystemLanguage systemLanguage =>
            languages.TryGetValue(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, out SystemLanguage l) ? l : SystemLanguage.Unknown;

        /// <summary>
        /// Only logs the address; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        /// <summary>
        /// Sets a flag only; Unity's Quit ends the player.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception exception) => Console.WriteLine(exception);
        /// <summary>
        /// Empty here; Unity pauses the editor.
        /// </summary>
        public static void Break() { }
        public static void DebugBreak() { }
    }

    public static class QualitySettings
    {
        static int level;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = index;
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Font : Object { }
    public class GUIStyle { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        // Each line has its own points and material, as Unity's Renderer.material gives.
        [NonSerialized] readonly Vector3[] positions = new Vector3[2];
        [NonSerialized] Material own;
        public Material material => own ??= new Material();
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, whereas Unity's turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public int emitted;
        public void Emit(int count) => emitted += count;
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }
}
