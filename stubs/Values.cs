// Stand-in for the Unity engine: the value types, maths, logging, input and wait that the game's scripts use.
using System;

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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 up => new Vector2(0, 1);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    }

    public struct Rect
    {
        /// <summary>
        /// The arguments are ignored, unlike Unity's Rect, which keeps them.
        /// </summary>
        public Rect(float x, float y, float width, float height)
        {
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Only "Jump" is a button; the host says each frame whether it is held.</summary>
    public static class Input
    {
        internal static bool _held, _heldBefore;

        /// <summary>
        /// A button name other than Jump gives false here, where Unity throws for a button not set
        /// up in its input settings.
        /// </summary>
        public static bool GetButton(string buttonName) => buttonName == "Jump" && _held;

        public static bool GetButtonDown(string buttonName) => GetButton(buttonName) && !_heldBefore;

        public static bool GetButtonUp(string buttonName) => buttonName == "Jump" && _heldBefore && !_held;
    }

    public class WaitForSeconds
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds) => _seconds = seconds;
    }
}
