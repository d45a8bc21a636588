// Stand-in for the Unity engine (UnityEngine): value types, maths, time, input, saved values and the application.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y); } }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public void Normalize()
        {
            float length = (float)System.Math.Sqrt(x * x + y * y + z * z);
            this = length > 1e-5f ? this * (1 / length) : zero;
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static float Abs(float f) { return System.Math.Abs(f); }
        public static float Sin(float f) { return (float)System.Math.Sin(f); }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 1 here and reseeded by World.Reset, so every run draws the same numbers,
        /// unlike Unity, whose sequence differs from run to run.
        /// </summary>
        internal static System.Random generator = new System.Random(1);
        public static int Range(int min, int max) { return generator.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
        public static float value { get { return (float)generator.NextDouble(); } }
    }

    // One frame is 1/60 s of game time.
    public static class Time
    {
        /// <summary>
        /// This value is fixed and ignores real time, unlike Unity, which measures each frame.
        /// </summary>
        public static float deltaTime { get { return 1 / 60f; } }
        public static float time { get { return World.frame / 60f; } }
        /// <summary>
        /// Here this follows game time, unlike Unity, where it counts real time.
        /// </summary>
        public static float realtimeSinceStartup { get { return time; } }
    }

    public static class Screen
    {
        public static int width { get { return 640; } }
        public static int height { get { return 960; } }
    }

    public static class Debug
    {
        public static void Log(object message) { World.Print(message == null ? "Null" : message.ToString()); }
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static string loadedLevelName;
        public static void LoadLevel(string name) { World.levelToLoad = name; }
        /// <summary>
        /// Only logs the address and opens nothing, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) { World.Print("url " + url); }
    }

    // Saved values live in a file in the working folder.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
                return values;
            }
        }

        public static int GetInt(string key) { return Values.TryGetValue(key, out int value) ? value : 0; }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save() { File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value)); }
    }

    // The mouse as the host sets it each frame, in screen pixels from the bottom left.
    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool held, down, up;
        /// <summary>
        /// The button number is ignored and every button reports the one mouse state, unlike Unity,
        /// which tracks each button separately.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return down; }
        public static bool GetMouseButton(int button) { return held; }
        public static bool GetMouseButtonUp(int button) { return up; }
    }

    public static class Physics
    {
        // The nearest collider whose box holds the point and that lies within maxDistance of the camera.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            // Only the ray's origin is used and its direction is ignored, unlike Unity, which
            // casts along the direction.
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (var c in World.Colliders())
            {
                if (!World.Holds(c, ray.origin.x, ray.origin.y, out float z)) continue;
                float distance = z - ray.origin.z;
                if (distance < 0 || distance > maxDistance || distance >= best) continue;
                best = distance;
                hitInfo.collider = c;
            }
            return !(hitInfo.collider is null);
        }
    }

    public static class GUI
    {
        // True in the frame that the mouse is released inside the rect; GUI y counts from the top.
        public static bool Button(Rect position, string text)
        {
            float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
            return Input.up && x >= position.x && x <= position.x + position.width && y >= position.y && y <= position.y + position.height;
        }
    }
}
