// Stand-in for the Unity engine (UnityEngine): plain values, time, input, random numbers and the
// device, only the members that the scripts and the player call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color blue { get { return new Color(0, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
        public static Color cyan { get { return new Color(0, 1, 1); } }
        public static Color magenta { get { return new Color(1, 0, 1); } }
        public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }
    }

    public static class Mathf
    {
        /// <summary>
        /// Math.Clamp throws when min exceeds max; Unity's Mathf.Clamp never throws.
        /// </summary>
        public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
    }

    public static class Random
    {
        static System.Random generador = new System.Random();

        public static void InitState(int seed) { generador = new System.Random(seed); }

        public static int Range(int min, int max) { return min < max ? generador.Next(min, max) : min; }

        /// <summary>
        /// Never returns max, since NextDouble is below 1; Unity's float Range can return max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)generador.NextDouble() * (max - min); }
    }

    // Fixed steps of 0.02 s, scaled by timeScale.
    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get { return Motor.paso * timeScale; } }
    }

    public enum KeyCode { B, D, I, Space }

    // Set by the player: the keys down for the next frame, and the tilt.
    public static class Input
    {
        public static readonly HashSet<KeyCode> teclas = new HashSet<KeyCode>();

        public static Vector3 acceleration { get; set; }

        public static bool GetKey(KeyCode key) { return teclas.Contains(key); }

        /// <summary>
        /// True on every frame the key is in teclas, like GetKey; in Unity it is true only on the
        /// frame the key goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return teclas.Contains(key); }
    }

    // There is no device to shake.
    public static class Handheld
    {
        public static void Vibrate() { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
