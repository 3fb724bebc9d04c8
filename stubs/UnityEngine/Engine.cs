// Stand-in for the Unity engine: time, scenes, screen, log, prefs, resources, input and immediate-mode GUI.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        const float frame = 0.02f;
        internal static bool inFixedStep;
        public static float timeScale = 1;
        public static int frameCount { get; internal set; }
        internal static float time;
        /// <summary>Inside FixedUpdate it is the fixed step, as in Unity.</summary>
        public static float deltaTime => inFixedStep ? frame : frame * timeScale;
        /// <summary>
        /// Every frame lasts exactly 0.02 seconds here, unlike Unity, where unscaledDeltaTime and
        /// deltaTime follow real frame time.
        /// </summary>
        public static float unscaledDeltaTime => frame;
        internal static void Reset() { timeScale = 1; frameCount = 0; time = 0; inFixedStep = false; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = string.Empty;
        /// <summary>Ends the scene at the end of the frame and runs the builder registered for the name.</summary>
        public static void LoadLevel(string name) => Host.pendingLevel = name;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit()
        {
            Console.WriteLine("Quit");
            Host.quit = true;
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        /// <summary>An editor line: with no renderer there is nothing to draw.</summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        /// <summary>An editor sphere: with no renderer there is nothing to draw.</summary>
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        /// <summary>Nothing to write to: the prefs live in memory.</summary>
        public static void Save() { }
    }

    public static class Resources
    {
        public static Object Load(string path) => Host.resources.TryGetValue(path, out Object o) ? o : null;
        public static Object Load(string path, Type type) => Load(path) is Object o && type.IsInstanceOfType(o) ? o : null;
    }

    /// <summary>
    /// Only these five keys exist here, unlike Unity's full set, so Enum.Parse of any other name
    /// throws ArgumentException, which Program catches.
    /// </summary>
    public enum KeyCode { Alpha0, Alpha1, Alpha2, Alpha3, U }
    public enum TouchPhase { Ended, Canceled }
    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static GameObject hover, pressed;
        public static Vector3 mousePosition => Host.mousePosition;
        /// <summary>
        /// Always empty here, unlike Unity, which lists the current touches.
        /// </summary>
        public static Touch[] touches => new Touch[0];
        public static bool GetMouseButton(int button) => button == 0 && Host.mouseHeld;
        internal static bool released => Host.mouseWasHeld && !Host.mouseHeld;
        public static bool GetButtonUp(string name) => name == "Fire1" && released;
        public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);

        /// <summary>OnMouseDown, OnMouseUpAsButton and OnMouseExit on the collider under the mouse, as Camera.main sees it.</summary>
        internal static void MouseMessages()
        {
            Camera cam = Camera.main;
            GameObject now = cam != null && Physics.Raycast(cam.ScreenPointToRay(mousePosition), out RaycastHit hit) ? hit.collider.gameObject : null;
            if (hover != null && hover != now) Host.SendToObject(hover, "OnMouseExit");
            hover = now;
            // OnMouseEnter, OnMouseOver, OnMouseDrag and OnMouseUp are never sent here, unlike
            // Unity.
            if (Host.mouseHeld && !Host.mouseWasHeld && now != null) Host.SendToObject(pressed = now, "OnMouseDown");
            if (released && pressed != null)
            {
                if (pressed == now) Host.SendToObject(now, "OnMouseUpAsButton");
                pressed = null;
            }
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
    }

    public static class GUI
    {
        /// <summary>True in the frame the mouse is released inside the rect (GUI y runs down from the top).</summary>
        public static bool Button(Rect position, string text) =>
            Input.released && position.Contains(new Vector2(Host.mousePosition.x, Screen.height - Host.mousePosition.y));
    }

    public static class AudioListener { public static float volume = 1; }

    public class SerializeField : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public class ExecuteInEditMode : Attribute { }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
}
