// A stand-in for the Unity engine: the values and static services that the scripts in src/ use.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator *(Vector3 v, float k) => new Vector3(v.x * k, v.y * k, v.z * k);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    }

    public struct Quaternion { }

    public struct Ray { public Vector3 origin; }

    public struct RaycastHit { public Transform transform; }

    public struct Color { public float a; }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public enum SendMessageOptions { DontRequireReceiver }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // Kept in memory for the run; an unset key reads as "" or 0.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new();

        public static void SetString(string key, string value) => values[key] = value;
        public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key) => values.GetValueOrDefault(key) is int value ? value : 0;
    }

    public static class Input
    {
        public static Vector3 mousePosition, acceleration;
        internal static bool mouseDown;

        /// <summary>
        /// Only button 0 ever reads as pressed, while Unity reports other buttons too.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            var nearest = Engine.Live<Collider>().Where(c => c.Covers(ray.origin))
                .OrderBy(c => c.transform.position.z).FirstOrDefault();
            hitInfo = new RaycastHit { transform = nearest?.transform };
            return nearest != null;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s per frame here; Unity's deltaTime varies with the frame rate.
        /// </summary>
        public static float deltaTime => Engine.Step;
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => System.Math.Clamp(value, 0f, 1f);
    }

    // Keeps what the last OnGUI pass drew, with the alpha it was drawn in.
    public static class GUI
    {
        public static Color color;
        public static int depth;
        public static readonly List<(Texture2D texture, Rect area, float alpha)> drawn = new();

        public static void DrawTexture(Rect position, Texture2D image) => drawn.Add((image, position, color.a));
    }

    public static class Screen
    {
        /// <summary>
        /// Always 800 by 480, while Unity reports the real screen size.
        /// </summary>
        public static int width => 800;
        public static int height => 480;
    }

    public static class Random
    {
        static readonly System.Random source = new();

        public static int Range(int min, int max) => source.Next(min, max);
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.pending = name;
        /// <summary>
        /// Only prints the address, while Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Engine.Print("url " + url);
    }
}
