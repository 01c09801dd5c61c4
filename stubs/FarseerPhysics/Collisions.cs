// Replacement of Farseer Physics 2 written for this game (a stand-in): collision shapes, contacts
// and the circle tests the game needs.
using System;
using System.Collections.Generic;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FarseerGames.FarseerPhysics.Collisions
{
    /// <summary>Return false to keep the simulator from resolving this contact.</summary>
    public delegate bool CollisionEventHandler(Geom geometry1, Geom geometry2, ContactList contactList);

    public class Contact
    {
        internal Contact(Vector2 position, Vector2 normal, float separation)
        {
            Position = position;
            Normal = normal;
            Separation = separation;
        }

        public Vector2 Position { get; }
        /// <summary>Unit normal from geometry1 toward geometry2.</summary>
        public Vector2 Normal { get; }
        /// <summary>Negative while the shapes overlap: minus the overlap depth.</summary>
        public float Separation { get; }

        internal Contact Flip() => new Contact(Position, -Normal, Separation);
    }

    public class ContactList : List<Contact>
    {
    }

    /// <summary>A circle (Radius > 0) or a rectangle, fixed to its body at an offset.</summary>
    public class Geom
    {
        internal readonly float Radius;
        internal readonly float Width;
        internal readonly float Height;
        internal readonly Vector2 Offset;
        internal readonly float RotationOffset;

        public CollisionEventHandler OnCollision;

        internal Geom(Body body, float radius, float width, float height, Vector2 offset, float rotationOffset)
        {
            Body = body;
            Radius = radius;
            Width = width;
            Height = height;
            Offset = offset;
            RotationOffset = rotationOffset;
            FrictionCoefficient = 0.2f;
            CollisionCategories = CollisionCategory.Cat1;
            CollidesWith = CollisionCategory.All;
        }

        public Body Body { get; }
        /// <summary>World position: the body position plus the offset turned with the body.</summary>
        public Vector2 Position => Body.GetWorldPosition(Offset);
        public float FrictionCoefficient { get; set; }
        public float RestitutionCoefficient { get; set; }
        public CollisionCategory CollisionCategories { get; set; }
        public CollisionCategory CollidesWith { get; set; }

        internal float Rotation => Body.Rotation + RotationOffset;
        internal bool IsCircle => Radius > 0f;
    }

    internal static class Collider
    {
        /// <summary>
        /// The contact between a and b with its normal from a toward b, or null when they do not
        /// touch. Rectangle–rectangle is not tested: the game never moves a rectangle.
        /// </summary>
        public static Contact Test(Geom a, Geom b)
        {
            if (a.IsCircle && b.IsCircle)
            {
                return CircleCircle(a, b);
            }
            if (b.IsCircle)
            {
                return CircleRectangle(b, a);
            }
            return a.IsCircle ? CircleRectangle(a, b)?.Flip() : null;
        }

        private static Contact CircleCircle(Geom a, Geom b)
        {
            Vector2 delta = b.Position - a.Position;
            float distance = delta.Length();
            float radii = a.Radius + b.Radius;
            if (distance >= radii)
            {
                return null;
            }
            Vector2 normal = distance > 1e-6f ? delta / distance : new Vector2(1f, 0f);
            return new Contact(a.Position + normal * a.Radius, normal, distance - radii);
        }

        /// <summary>Normal from the rectangle toward the circle; the point lies on the rectangle.</summary>
        private static Contact CircleRectangle(Geom circle, Geom rectangle)
        {
            float rotation = rectangle.Rotation;
            Vector2 local = VectorMath.Rotate(circle.Position - rectangle.Position, -rotation);
            float halfWidth = rectangle.Width * 0.5f;
            float halfHeight = rectangle.Height * 0.5f;
            Vector2 point;
            Vector2 normal;
            float separation;
            if (Math.Abs(local.X) > halfWidth || Math.Abs(local.Y) > halfHeight)
            {
                point = new Vector2(Math.Clamp(local.X, -halfWidth, halfWidth), Math.Clamp(local.Y, -halfHeight, halfHeight));
                Vector2 delta = local - point;
                float distance = delta.Length();
                if (distance >= circle.Radius)
                {
                    return null;
                }
                normal = delta / distance;
                separation = distance - circle.Radius;
            }
            else
            {
                // The centre is inside: push out through the nearest side.
                float depthX = halfWidth - Math.Abs(local.X);
                float depthY = halfHeight - Math.Abs(local.Y);
                if (depthX < depthY)
                {
                    normal = new Vector2(local.X < 0f ? -1f : 1f, 0f);
                    point = new Vector2(normal.X * halfWidth, local.Y);
                    separation = -(depthX + circle.Radius);
                }
                else
                {
                    normal = new Vector2(0f, local.Y < 0f ? -1f : 1f);
                    point = new Vector2(local.X, normal.Y * halfHeight);
                    separation = -(depthY + circle.Radius);
                }
            }
            return new Contact(rectangle.Position + VectorMath.Rotate(point, rotation),
                VectorMath.Rotate(normal, rotation), separation);
        }
    }
}
