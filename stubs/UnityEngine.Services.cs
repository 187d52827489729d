// Stand-in for the engine's services (Time, Input, Camera, Debug, PlayerPrefs, Application) and its
// plain components (colliders, Animator, AudioSource, SpriteRenderer, Sprite). A host sets what a
// device would give (keys, touches) and reads back what the scripts did (log, opened URLs, quit).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32 }
    public struct Touch { public Vector2 position; }

    public static class Input
    {
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        /// <summary>Touches a host puts on the screen; the mouse position follows the first.</summary>
        public static List<Touch> touches = new List<Touch>();
        static Vector3 mouse;
        public static Vector3 mousePosition { get { return touches.Count > 0 ? (Vector3)touches[0].position : mouse; } set { mouse = value; } }
        /// <summary>The host presses a key: GetKeyDown answers true for it during the next frame.</summary>
        public static void PressKey(KeyCode key) { keys.Add(key); }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    /// <summary>An orthographic camera: orthographicSize world units from the centre to the top edge.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth = 1280, pixelHeight = 720;

        public static Camera main
        {
            get { return Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / pixelHeight;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - pixelWidth / 2f) * unit, c.y + (p.y - pixelHeight / 2f) * unit, c.z + p.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 w = ScreenToWorldPoint(p);
            return new Ray(new Vector3(w.x, w.y, transform.position.z), Vector3.forward);
        }
    }

    public static class Debug
    {
        /// <summary>Every line logged in this run, for a host to read back.</summary>
        public static List<string> logs = new List<string>();
        public static void Log(object message) { logs.Add(message + ""); Console.WriteLine(message); }
        public static void LogError(object message) { logs.Add(message + ""); Console.WriteLine("Error: " + message); }
        public static void LogException(Exception e) { logs.Add(e.ToString()); Console.WriteLine("Exception: " + e); }
    }

    /// <summary>Saved values; Save writes them to a plain file that the next run reads.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string _path = "player.prefs";

        /// <summary>The file the values are kept in; setting it reads that file.</summary>
        public static string path { get { return _path; } set { _path = value; values = null; } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(_path))
                    foreach (var line in File.ReadAllLines(_path))
                    {
                        int i = line.IndexOf('=');
                        if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
                    }
                return values;
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { values = new Dictionary<string, string>(); }
        public static void Save() { File.WriteAllLines(_path, Values.Select(p => p.Key + "=" + p.Value)); }
    }

    public static class Application
    {
        public static List<string> openedURLs = new List<string>();
        public static bool quit;
        public static void Quit() { quit = true; Debug.Log("Application.Quit"); }
        public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("Application.OpenURL " + url); }
        public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        internal static void Reset() { openedURLs.Clear(); quit = false; }
    }

    public class Sprite : Object { }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { public Vector2 size = new Vector2(1, 1); public Vector2 offset; }
    /// <summary>A 3D box trigger: center and size in local units.</summary>
    public class Collider : Behaviour { public Vector3 center; public Vector3 size = Vector3.one; }

    public class SpriteRenderer : Behaviour { public Sprite sprite; public int sortingOrder; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>Plays a clip once over the current one; nothing is heard here.</summary>
        public void PlayOneShot(AudioClip c) { }
        public void Play() { isPlaying = true; }
    }
    public class AudioClip : Object { }

    /// <summary>Holds the parameters the scripts set; no state machine runs here.</summary>
    public class Animator : Behaviour
    {
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public List<string> triggers = new List<string>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public void SetTrigger(string name) { triggers.Add(name); }
        public void Rebind() { bools.Clear(); triggers.Clear(); }
    }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}
