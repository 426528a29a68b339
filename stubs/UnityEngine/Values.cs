// Stand-in for the Unity engine: vectors, colours, maths, randomness, logging, time and screen.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Equality is exact here, where Unity's == treats vectors closer than about 1e-5 as equal.
    /// </summary>
    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero => new Vector2(0, 0);

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public record struct Color(float r, float g, float b, float a = 1)
    {
        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);
        public static Color blue => new Color(0, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
    }

    public static class Mathf
    {
        public static float Abs(float value)
        {
            return Math.Abs(value);
        }

        public static float Ceil(float value)
        {
            return MathF.Ceiling(value);
        }

        public static float Clamp(float value, float min, float max)
        {
            return Math.Clamp(value, min, max);
        }
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // The upper bound is excluded, and Range(a, a) gives a.
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Fixed at 0.02 seconds a frame, where Unity measures each frame's real time.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 640 by 360, where Unity reports the window's size.
        /// </summary>
        public static int width => 640;
        public static int height => 360;
    }

    public static class Application
    {
        public static bool runInBackground { get; set; }
    }
}
