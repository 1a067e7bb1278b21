// Stand-in for the rest of Unity's runtime that the game's scripts call: Time, Input, Screen,
// Camera, Application, PlayerPrefs (kept in a file), Debug (standard error), audio (no sound: the
// sources record clip, volume, mute and play state), 2D physics shapes, coroutine yields, WWW (a
// real HTTP POST) and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode { Escape, Menu }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysNow = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();
        internal static bool mouseHeld;
        static bool mouseNow, mouseBefore;

        public static Vector3 mousePosition { get; internal set; }
        public static Vector3 acceleration { get; internal set; }

        internal static void BeginFrame()
        {
            keysBefore = keysNow;
            keysNow = new HashSet<KeyCode>(keysHeld);
            mouseBefore = mouseNow;
            mouseNow = mouseHeld;
        }

        internal static void Reset()
        {
            keysHeld.Clear(); keysNow.Clear(); keysBefore.Clear();
            mouseHeld = mouseNow = mouseBefore = false;
            mousePosition = Vector3.zero;
            acceleration = Vector3.zero;
        }

        public static bool GetKeyUp(KeyCode key) => !keysNow.Contains(key) && keysBefore.Contains(key);
        public static bool GetMouseButton(int button) => button == 0 && mouseNow;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseNow && !mouseBefore;
        public static bool GetMouseButtonUp(int button) => button == 0 && !mouseNow && mouseBefore;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>A 720 x 1280 portrait phone.</summary>
    public static class Screen
    {
        public static int width => 720;
        public static int height => 1280;
        public static int sleepTimeout { get; set; }
    }

    /// <summary>The orthographic main camera: 100 pixels a unit, the screen's centre at its position.</summary>
    public class Camera
    {
        public const float PixelsPerUnit = 100f;

        public static Camera main { get; } = new Camera();

        public Vector3 position = new Vector3(0, 0, -10);

        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            new Vector3((p.x - Screen.width / 2f) / PixelsPerUnit + position.x, (p.y - Screen.height / 2f) / PixelsPerUnit + position.y, p.z + position.z);

        public Vector3 WorldToScreenPoint(Vector3 p) =>
            new Vector3((p.x - position.x) * PixelsPerUnit + Screen.width / 2f, (p.y - position.y) * PixelsPerUnit + Screen.height / 2f, p.z - position.z);
    }

    public static class Application
    {
        /// <summary>The scene is built on the next frame; every object not kept is destroyed first.</summary>
        public static void LoadLevel(string name) => Engine.LoadScene(name);

        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("ERROR: " + message);
        public static void LogException(Exception e) => Console.Error.WriteLine("EXCEPTION: " + e);
    }

    /// <summary>Values kept in a file (Path), written at every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>The file; null keeps the values in memory only.</summary>
        public static string Path { get; set; }

        internal static void Load()
        {
            values = Path != null && File.Exists(Path)
                ? System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path))
                : new Dictionary<string, string>();
        }

        static void Write()
        {
            if (Path != null) File.WriteAllText(Path, System.Text.Json.JsonSerializer.Serialize(values));
        }

        static void Set(string key, string value) { values[key] = value; Write(); }
        static string Get(string key, char type) => values.TryGetValue(key, out string v) && v[0] == type ? v.Substring(2) : null;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string v ? int.Parse(v) : defaultValue;
        public static void SetInt(string key, int value) => Set(key, "i:" + value);
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, 'f') is string v ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        public static void SetFloat(string key, float value) => Set(key, "f:" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
        public static void SetString(string key, string value) => Set(key, "s:" + value);

        public static void DeleteAll() { values.Clear(); Write(); }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>No sound is made: the source records what would be heard.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = clip != null;
    }

    public class Rigidbody2D : Component { }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
    }

    public class BoxCollider : Behaviour
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
    }

    public static class Physics2D
    {
        /// <summary>The 2D collider at the point nearest the camera, or null.</summary>
        public static Collider2D OverlapPoint(Vector2 point) => (Collider2D)Engine.ColliderAt(point, true, false);
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }

    /// <summary>Waits on scaled time, so a paused game (timeScale 0) holds it.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A real HTTP POST. A coroutine that yields it resumes once the answer is in.</summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task request;

        public string error { get; private set; }
        public string text { get; private set; } = string.Empty;

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            request = Send(url, postData, headers);
        }

        async Task Send(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                var content = new ByteArrayContent(postData);
                foreach (var h in headers) content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                using HttpResponseMessage response = await client.PostAsync(url, content).ConfigureAwait(false);
                text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        internal void WaitUntilDone() => request.Wait();

        public void Dispose() => request.Dispose();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
    // Unity's UI module: Starship.cs names the namespace, and uses none of its types.
    internal static class Module { }
}
