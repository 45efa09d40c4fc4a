// Stand-ins for UnityEngine's value types and services that the game's scripts call: Vector3, Color,
// Sprite, Texture2D, AudioClip/AudioSource (prints what plays), Random, Time, Debug (console),
// Application, Input, Camera, Resources (registered assets, else blank placeholders), PlayerPrefs
// (kept in a file) and JsonUtility (hands on to LitJson).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }

        public static Vector3 Scale(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            // t is not clamped here, so a t outside 0 to 1 carries the result past a or b; Unity's
            // Vector3.Lerp clamps t to 0 to 1.
            return a + (b - a) * t;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator -(Vector3 a)
        {
            return new Vector3(-a.x, -a.y, -a.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public Color(float r, float g, float b) : this(r, g, b, 1)
        {
        }

        public static Color white
        {
            get { return new Color(1, 1, 1, 1); }
        }
    }

    public class Texture2D : Object
    {
    }

    public class Sprite : Object
    {
        public Texture2D texture;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Nothing is heard here: the clip that plays is printed.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("[audio] " + clip.name);
        }
    }

    public static class Random
    {
        static readonly System.Random s_random = new System.Random();

        public static float value
        {
            // NextDouble stays below 1, so this never returns 1; Unity's Random.value can return
            // 1.0, as its range is inclusive.
            get { return (float)s_random.NextDouble(); }
        }
    }

    public static class Time
    {
        /// <summary>
        /// A settable field fixed at one sixtieth of a second until something changes it; Unity's
        /// deltaTime is read-only and measured each frame.
        /// </summary>
        public static float deltaTime = 1f / 60f;
        public static float time;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void LogException(Exception e)
        {
            Console.WriteLine("Exception: " + e);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            // Only raises the host's flag, and the program carries on; Unity's Quit closes the
            // running player.
            Host.QuitRequested = true;
        }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return Host.s_keys.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            // This is the same test as GetKey, so it stays true for as long as the host holds the
            // key; Unity's GetKeyDown is true only in the frame the key went down.
            return Host.s_keys.Contains(key);
        }
    }

    /// <summary>Screen and world points are the same here.</summary>
    public class Camera : Behaviour
    {
        static readonly Camera s_main = new Camera();

        public static Camera main
        {
            get { return s_main; }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return position;
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public static class Resources
    {
        /// <summary>The asset the host registered under path, else a blank placeholder: missing art is blank.</summary>
        public static T Load<T>(string path) where T : Object
        {
            // Unity's Load gives null for a path with no asset, where this stub gives the
            // placeholder described above.
            return (T)Host.LoadAsset(path, typeof(T));
        }

        internal static Object Placeholder(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            Object o = type == typeof(GameObject) ? new GameObject(name) : (Object)Activator.CreateInstance(type);
            o.name = name;
            if (o is Sprite s)
            {
                s.texture = new Texture2D { name = name };
            }
            return o;
        }
    }

    /// <summary>Values are kept in a file (PLAYERPREFS_FILE, else beside the program) so they survive a restart.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_values;
        static string s_path;

        public static string FilePath
        {
            get { return s_path ?? Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(AppContext.BaseDirectory, "player.prefs.json"); }
            set { s_path = value; s_values = null; }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (s_values == null)
                {
                    s_values = File.Exists(FilePath)
                        ? LitJson.JsonMapper.ToObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                }
                return s_values;
            }
        }

        static string Get(string key, string kind)
        {
            return Values.TryGetValue(key, out string v) && v.StartsWith(kind) ? v.Substring(kind.Length) : null;
        }

        static void Set(string key, string kind, string value)
        {
            Values[key] = kind + value;
            // Each set rewrites the whole file at once; Unity's PlayerPrefs keep changes in memory
            // until Save is called or the application quits.
            Save();
        }

        public static void Save()
        {
            File.WriteAllText(FilePath, LitJson.JsonMapper.ToJson(Values));
        }

        public static string GetString(string key, string defaultValue)
        {
            return Get(key, "s:") ?? defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Set(key, "s:", value);
        }

        public static int GetInt(string key, int defaultValue)
        {
            string v = Get(key, "i:");
            return v == null ? defaultValue : int.Parse(v);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, "i:", value.ToString());
        }

        public static float GetFloat(string key, float defaultValue)
        {
            string v = Get(key, "f:");
            return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, "f:", value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            return LitJson.JsonMapper.ToJson(obj);
        }

        public static T FromJson<T>(string json)
        {
            return LitJson.JsonMapper.ToObject<T>(json);
        }
    }

    /// <summary>A circle in the XY plane; two active colliders that start to overlap fire OnTriggerEnter on both objects.</summary>
    public class Collider : Behaviour
    {
        public float radius = 40;
    }

    internal static class Physics
    {
        static HashSet<(Collider, Collider)> s_touching = new HashSet<(Collider, Collider)>();

        internal static void Step()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject go in Host.AllObjects())
            {
                Collider c = go.GetComponent<Collider>();
                if (c != null && c.enabled)
                {
                    colliders.Add(c);
                }
            }
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    float reach = a.radius * Math.Abs(a.transform.lossyScale.x) + b.radius * Math.Abs(b.transform.lossyScale.x);
                    if (d.x * d.x + d.y * d.y <= reach * reach)
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach ((Collider a, Collider b) in now)
            {
                if (!s_touching.Contains((a, b)) && a && b)
                {
                    Enter(a.gameObject, b);
                    Enter(b.gameObject, a);
                }
            }
            s_touching = now;
        }

        static void Enter(GameObject go, Collider other)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                if (c is MonoBehaviour m && m.m_on)
                {
                    m.Send("OnTriggerEnter", other);
                }
            }
        }
    }
}
