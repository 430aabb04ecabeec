/*
 * Stand-in for Unity's static services and value types: Application, Screen, Time, Input, Debug,
 * Resources, JsonUtility, Mathf, the vectors, Quaternion, Color, Rect, the enums the scripts name,
 * SerializeField, and Android's Java bridge, which has no Java VM here.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum SystemLanguage { English = 10, Korean = 23, Unknown = 42 }
    public enum TextureFormat { ARGB32 = 5, RGBA32 = 4 }
    public enum KeyCode { None = 0, Escape = 27 }

    public class SerializeField : Attribute { }

    public static class Application
    {
        // Korean or English from the machine's UI culture (LANG), anything else Unknown.
        public static SystemLanguage systemLanguage =>
            Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out SystemLanguage language) ? language : SystemLanguage.Unknown;

        public static RuntimePlatform platform =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        // Set by the host.
        public static string dataPath { get; set; }
        /// <summary>
        /// In this stub persistentDataPath is just dataPath, whereas in Unity the two are separate
        /// folders.
        /// </summary>
        public static string persistentDataPath => dataPath;

        // No browser here: the address is printed.
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        /// <summary>
        /// Quit here only sets a flag that the player loop stops on, whereas Unity's Quit ends the
        /// built player.
        /// </summary>
        public static void Quit() => PlayerLoop.quit = true;
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed at 1280 by 720 in this stub, unlike Unity, which reports the real screen
        /// size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && PlayerLoop.down == key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        // Put in by the host, as Unity's build packs the Resources folder; a GameObject put in is
        // a prefab and leaves the scene.
        public static void Add(string path, Object asset)
        {
            if (asset is GameObject prefab)
                prefab.transform.Detach();
            assets[path] = asset;
        }

        public static Object Load(string path) => assets.TryGetValue(path, out Object asset) ? asset : null;
        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// System.Text.Json here also writes public properties and skips private fields marked
        /// SerializeField, whereas Unity's JsonUtility does the opposite on both counts.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

        // Approximate, as Unity's.
        public static bool operator ==(Vector3 a, Vector3 b) =>
            (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z) < 9.99999944E-11f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        // Degrees, applied z, then x, then y, as Unity does.
        public static Quaternion Euler(float x, float y, float z)
        {
            double h = Math.PI / 360, cx = Math.Cos(x * h), sx = Math.Sin(x * h), cy = Math.Cos(y * h), sy = Math.Sin(y * h), cz = Math.Cos(z * h), sz = Math.Sin(z * h);
            return new Quaternion
            {
                x = (float)(sx * cy * cz + cx * sy * sz),
                y = (float)(cx * sy * cz - sx * cy * sz),
                z = (float)(cx * cy * sz - sx * sy * cz),
                w = (float)(cx * cy * cz + sx * sy * sz),
            };
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F3}, {1:F3}, {2:F3}, {3:F3})", x, y, z, w);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
    }

    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) => throw NoVM();
        public void Call(string methodName, params object[] args) => throw NoVM();
        public T GetStatic<T>(string fieldName) => throw NoVM();
        public T CallStatic<T>(string methodName, params object[] args) => throw NoVM();
        static Exception NoVM() => new PlatformNotSupportedException("no Java VM here");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
