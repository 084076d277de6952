/*
 * Stand-in for Unity's value types and static services (UnityEngine): vectors, rects, colours,
 * time, input, screen, player prefs, random, application, audio and rendering components.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
    }

    public struct Quaternion
    {
        public float x, y, z;
        public static Quaternion identity { get { return new Quaternion(); } }
        /// <summary>
        /// Unlike Unity's four-component Quaternion, this keeps the Euler angles as given, so
        /// identity is all zeros.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { x = x, y = y, z = z }; }
    }

    public struct Matrix4x4
    {
        public float rotation;
        public Vector2 pivot;
        public static Matrix4x4 identity { get { return new Matrix4x4(); } }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0, 1); } }
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        /// <summary>The host's setting: a seed makes runs repeatable.</summary>
        public static void InitState(int seed) { generator = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
    }

    public static class Time
    {
        /// <summary>The fixed step of one frame, in seconds.</summary>
        public const float FrameStep = 1f / 30f;
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        internal static void Advance()
        {
            // Unity measures deltaTime from the real frame; here each frame lasts FrameStep times
            // timeScale, so at timeScale 1 time grows by 1/30 a frame.
            deltaTime = FrameStep * timeScale;
            time += deltaTime;
        }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        static bool escapeGiven, escapeThisFrame;
        /// <summary>The host's back key: GetKeyDown is true for the one frame after it.</summary>
        public static void PressEscape() { escapeGiven = true; }
        /// <summary>
        /// Any key other than escape is always false here, unlike Unity.
        /// </summary>
        public static bool GetKeyDown(string key) { return key == "escape" && escapeThisFrame; }
        public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escapeThisFrame; }
        internal static void NextFrame()
        {
            escapeThisFrame = escapeGiven;
            escapeGiven = false;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720, unlike Unity, which reports the real screen size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static int loadedLevel { get { return Host.loadedLevel; } }
        public static void LoadLevel(int index) { Host.RequestLevel(index); }
        public static void LoadLevel(string name) { Host.RequestLevel(name); }
        public static void Quit() { Host.quitting = true; }
        public static void OpenURL(string url) { Host.Output("Open URL: " + url); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        /// <summary>The host's setting: the file the prefs are read from and written to.</summary>
        public static void Load(string path)
        {
            file = path;
            values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
            }
        }

        public static void Save()
        {
            if (file != null) File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + kv.Value.Replace("\n", "\\n")));
        }

        /// <summary>
        /// Values are stored as strings, so GetInt parses a value set by SetString; Unity keeps
        /// types apart and returns the default.
        /// </summary>
        public static int GetInt(string key) { return values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0; }
        public static float GetFloat(string key)
        {
            return values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0;
        }
        public static string GetString(string key) { return values.TryGetValue(key, out string v) ? v : ""; }
        public static void SetInt(string key, int value) { values[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
        public static void SetString(string key, string value) { values[key] = value ?? ""; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class Sprite : Object
    {
        public Texture2D texture { get; set; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, even for an unlooped clip, and no sound plays; Unity
        /// clears it when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>Plays the clip once from a source of its own at the point; the placeholder clips last a second.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
            Host.DestroyAfter(go, 1);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public class Camera : Behaviour
    {
        public float aspect = 16f / 9f;
        public static Camera main
        {
            get { return Host.AllObjects().Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }
}
