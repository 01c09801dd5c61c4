// Replacement of Farseer Physics 2 written for this game (a stand-in): the vector and math helpers
// that the game and this engine use.
using System;

namespace FarseerGames.FarseerPhysics.Mathematics
{
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public static Vector2 Zero => new Vector2(0f, 0f);

        public float Length() => (float)Math.Sqrt(X * X + Y * Y);

        public static float Dot(Vector2 a, Vector2 b) => a.X * b.X + a.Y * b.Y;

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.X + b.X, a.Y + b.Y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.X - b.X, a.Y - b.Y);
        public static Vector2 operator -(Vector2 v) => new Vector2(-v.X, -v.Y);
        public static Vector2 operator *(Vector2 v, float scale) => new Vector2(v.X * scale, v.Y * scale);
        public static Vector2 operator *(float scale, Vector2 v) => new Vector2(v.X * scale, v.Y * scale);
        public static Vector2 operator /(Vector2 v, float divisor) => new Vector2(v.X / divisor, v.Y / divisor);
    }

    public static class MathHelper
    {
        public static float Distance(float value1, float value2) => Math.Abs(value1 - value2);

        public static float Lerp(float value1, float value2, float amount) => value1 + (value2 - value1) * amount;

        public static float ToDegrees(float radians) => radians * (180f / (float)Math.PI);
    }

    /// <summary>2D cross products and rotation, for the engine only.</summary>
    internal static class VectorMath
    {
        public static float Cross(Vector2 a, Vector2 b) => a.X * b.Y - a.Y * b.X;

        /// <summary>Velocity of the point at offset r on a body turning at angularVelocity.</summary>
        public static Vector2 Cross(float angularVelocity, Vector2 r) => new Vector2(-angularVelocity * r.Y, angularVelocity * r.X);

        public static Vector2 Rotate(Vector2 v, float angle)
        {
            float cos = (float)Math.Cos(angle);
            float sin = (float)Math.Sin(angle);
            return new Vector2(v.X * cos - v.Y * sin, v.X * sin + v.Y * cos);
        }
    }
}
