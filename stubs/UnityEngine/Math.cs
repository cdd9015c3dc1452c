// Stand-in for Unity 4's UnityEngine: the math types that src/ uses. The arithmetic is System.Numerics'.
using System;
using N = System.Numerics;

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

        N.Vector3 v { get { return new N.Vector3(x, y, z); } }

        static Vector3 Of(N.Vector3 v)
        {
            return new Vector3(v.X, v.Y, v.Z);
        }

        public float magnitude { get { return v.Length(); } }

        // As Unity's: a vector too short to normalize gives zero.
        public Vector3 normalized { get { return magnitude < 1e-5f ? new Vector3() : Of(N.Vector3.Normalize(v)); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return Of(a.v + b.v); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return Of(a.v - b.v); }
        public static Vector3 operator *(Vector3 a, float d) { return Of(a.v * d); }

        public override string ToString()
        {
            // Prints at most two decimals with trailing zeros dropped, as (14, 0, 4). Unity 4
            // prints one fixed decimal, as (14.0, 0.0, 4.0).
            return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    public struct Quaternion
    {
        internal N.Quaternion q;

        // Unity's frame: y up, z forward. A zero vector gives no turn.
        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = forward.normalized;
            if (f.magnitude == 0) return new Quaternion { q = N.Quaternion.Identity };
            return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(f.x, f.z), -MathF.Asin(f.y), 0) };
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion { q = N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)) };
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        internal bool Contains(float px, float py)
        {
            return px >= x && px < x + width && py >= y && py < y + height;
        }

        public override string ToString()
        {
            // Prints bare numbers with at most one decimal. Unity's Rect.ToString labels each
            // field with two decimals, as (x:0.00, y:0.00, width:1280.00, height:720.00).
            return string.Format("({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
        }
    }
}
