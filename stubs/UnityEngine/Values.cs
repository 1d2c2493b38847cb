// Stand-in for Unity (the host engine), not Unity's code: values, time, input, settings,
// scene loading and logging, with the members the game's scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta || distance == 0)
                return target;
            return Add(current, Add(target, current * -1) * (maxDistanceDelta / distance));
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        internal static Vector3 Add(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Vector4
    {
        public float x, y, z, w;
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color black = new Color { a = 1 };

        public static implicit operator Vector4(Color c)
        {
            return new Vector4 { x = c.r, y = c.g, z = c.b, w = c.a };
        }

        public static implicit operator Color(Vector4 v)
        {
            return new Color { r = v.x, g = v.y, b = v.z, a = v.w };
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity = new Quaternion();
    }

    public static class Mathf
    {
        public static float InverseLerp(float a, float b, float value)
        {
            return a == b ? 0 : Math.Clamp((value - a) / (b - a), 0, 1);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; } = Engine.frame;
        public static float timeScale = 1;
    }

    public static class Input
    {
        // what the host set for each axis
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Does nothing in this stub, where Unity changes the screen resolution.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
        }
    }

    // kept in memory for the run
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return prefs.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static string GetString(string key, string defaultValue)
        {
            return prefs.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }
    }

    public static class Application
    {
        // the scene is emptied at the end of the frame and built by what the host registered for index
        public static void LoadLevel(int index)
        {
            Engine.loading = index;
        }

        /// <summary>
        /// Acts the same as LoadLevel here; Unity's returns an AsyncOperation and loads the scene
        /// in the background.
        /// </summary>
        public static void LoadLevelAsync(int index)
        {
            Engine.loading = index;
        }

        public static void OpenURL(string url)
        {
            // Only logs the address here; Unity opens it in the system's browser.
            Debug.Log("Open URL: " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }
}
