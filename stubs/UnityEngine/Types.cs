// Stand-in for Unity's value types and static services that the scripts in src/ call: vectors,
// Mathf, Random, Time (a fixed frame step), Input and Application (set by the host), Screen,
// Debug (to standard output), Resources (what the host registered) and two attributes.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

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

        public static Vector3 up
        {
            get { return new Vector3(0, 1, 0); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static Vector3 operator /(Vector3 a, float d)
        {
            return new Vector3(a.x / d, a.y / d, a.z / d);
        }

        /// <summary>
        /// Equal when less than 1e-5 apart, as Unity's.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
        }

        public static bool operator !=(Vector3 a, Vector3 b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Vector3 v && v == this;
        }

        public override int GetHashCode()
        {
            return (x, y, z).GetHashCode();
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
        }
    }

    public static class Mathf
    {
        public static float PingPong(float t, float length)
        {
            t -= (float)Math.Floor(t / (length * 2)) * length * 2;
            return length - Math.Abs(t - length);
        }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0, so each run draws the same sequence, unlike Unity, which seeds
        /// differently at each start.
        /// </summary>
        internal static System.Random generator = new System.Random(0);

        /// <summary>
        /// From min up to but not including max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            // Fixed at 0.02 s per frame in this stub; in Unity deltaTime is the measured length of
            // the last frame.
            get { return 0.02f; }
        }

        public static float time { get; internal set; }
    }

    public static class Input
    {
        // Set by the host.
        public static Vector3 mousePosition { get; set; }
        public static bool mouseButtonHeld { get; set; }

        public static bool GetMouseButton(int button)
        {
            // Only button 0 can read as held here; Unity also reports buttons 1 and 2.
            return button == 0 && mouseButtonHeld;
        }
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
        LandscapeRight = 4
    }

    public static class Screen
    {
        public static int width
        {
            // Fixed at 1280 by 720 in this stub; Unity gives the current screen or window size.
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }

        public static ScreenOrientation orientation { get; set; }
    }

    public enum RuntimePlatform
    {
        Android = 11,
        LinuxPlayer = 13
    }

    public static class Application
    {
        // Set by the host.
        public static string persistentDataPath { get; set; }

        public static RuntimePlatform platform
        {
            // Always LinuxPlayer in this stub, unlike Unity, which reports the platform actually
            // running.
            get { return RuntimePlatform.LinuxPlayer; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Resources
    {
        // What the host registered for each path: prefabs are engine data.
        public static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return registered.TryGetValue(path, out Object asset) ? asset : null;
        }
    }

    public class WaitForFixedUpdate
    {
    }

    public class HideInInspector : Attribute
    {
    }
}
