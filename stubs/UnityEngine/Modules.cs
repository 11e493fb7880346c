// A plain stand-in for the Unity engine's modules (not Unity's code): scenes, the audio mixer, events, UI,
// and stand-ins for the ad service and analytics.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(int buildIndex) { this.buildIndex = buildIndex; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        internal static Scene activeScene;
        public static Scene GetActiveScene() => activeScene;
        // Scenes are named by their build index, "0" to "30"; the load happens at the next frame.
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.LoadSceneAsync(int.Parse(sceneName));
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { parameters[name] = value; return true; }
        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.EventSystems
{
    // The host delivers clicks as the EventSystem would.
    public class EventSystem : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public int fontSize = 14;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public Image image => GetComponent<Image>();
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public float value;
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class Shadow : Behaviour { }
    public class Outline : Shadow { }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    /// <summary>A stand-in for the ad service: no ad is ready unless a test's own call makes one ready.</summary>
    public static class Advertisement
    {
        static ShowResult? ready;

        public static void MakeReady(ShowResult result) => ready = result;
        public static bool IsReady() => ready.HasValue;
        public static void Show() => Show(null, null);
        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = ready ?? ShowResult.Failed;
            ready = null;
            showOptions?.resultCallback?.Invoke(result);
        }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    /// <summary>A stand-in for analytics: it keeps nothing.</summary>
    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData) => AnalyticsResult.Ok;
    }
}
