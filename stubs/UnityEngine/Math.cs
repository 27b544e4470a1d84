// Stand-in for Unity's vectors, rotations, colours, maths helpers and Transform: plain arithmetic for the game's scripts.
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

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;

        public static Vector3 operator -(Vector3 a) => a * -1;

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Lerp(0, 1, t);

        public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
    }

    public struct Quaternion
    {
        internal Vector3 euler;

        public Vector3 eulerAngles => new Vector3((euler.x % 360 + 360) % 360, (euler.y % 360 + 360) % 360, (euler.z % 360 + 360) % 360);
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
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        /// <summary>
        /// This adds the angles to the stored Euler angles, whereas Unity composes the rotation
        /// about the object's local axes.
        /// </summary>
        public void Rotate(Vector3 eulers) => rotation.euler += eulers;

        public Vector3 TransformDirection(Vector3 direction)
        {
            Vector3 r = rotation.euler * (MathF.PI / 180), d = direction;
            (d.x, d.y) = (d.x * MathF.Cos(r.z) - d.y * MathF.Sin(r.z), d.x * MathF.Sin(r.z) + d.y * MathF.Cos(r.z));
            (d.y, d.z) = (d.y * MathF.Cos(r.x) - d.z * MathF.Sin(r.x), d.y * MathF.Sin(r.x) + d.z * MathF.Cos(r.x));
            (d.x, d.z) = (d.x * MathF.Cos(r.y) + d.z * MathF.Sin(r.y), d.z * MathF.Cos(r.y) - d.x * MathF.Sin(r.y));
            return d;
        }
    }
}
