// Replacement of Farseer Physics 2 written for this game (a stand-in): the simulator that steps
// bodies and springs and resolves collisions.
using System;
using System.Collections.Generic;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Dynamics.Springs;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FarseerGames.FarseerPhysics
{
    [Flags]
    public enum CollisionCategory
    {
        None = 0,
        Cat1 = 1,
        Cat2 = 2,
        Cat3 = 4,
        Cat4 = 8,
        Cat5 = 16,
        Cat6 = 32,
        All = ~0
    }

    public class PhysicsSimulator
    {
        /// <summary>Longest sub-step, short enough that a fast puck cannot pass through a goal.</summary>
        private const float MaxStep = 1f / 120f;

        internal readonly List<Body> Bodies = new List<Body>();
        internal readonly List<Geom> Geoms = new List<Geom>();
        internal readonly List<FixedLinearSpring> Springs = new List<FixedLinearSpring>();

        public PhysicsSimulator()
        {
            Enabled = true;
        }

        public bool Enabled { get; set; }
        public Vector2 Gravity { get; set; }

        /// <summary>
        /// Advances by dt seconds in equal sub-steps of at most MaxStep. Stops early if a collision
        /// handler disables the simulator.
        /// </summary>
        public void Update(float dt)
        {
            if (!Enabled || dt <= 0f)
            {
                return;
            }
            // Farseer's Update takes a single step of dt. Here dt is split into equal sub-steps of
            // at most 1/120 s. For example, dt 0.02 gives 0.02 × 120 = 2.4, which rounds up to 3
            // steps of about 0.0067 s.
            int steps = (int)Math.Ceiling(dt / MaxStep);
            float step = dt / steps;
            for (int i = 0; i < steps && Enabled; i++)
            {
                Step(step);
            }
        }

        private void Step(float dt)
        {
            foreach (FixedLinearSpring spring in Springs)
            {
                spring.ApplyForce();
            }
            foreach (Body body in Bodies)
            {
                body.Integrate(dt, Gravity);
            }
            // Every pair of geoms is tested on every step, and each contact is settled in a single
            // pass. Farseer instead narrows the pairs with a broad phase and solves contacts over
            // several iterations.
            for (int i = 0; i < Geoms.Count; i++)
            {
                for (int j = i + 1; j < Geoms.Count; j++)
                {
                    Collide(Geoms[i], Geoms[j]);
                }
            }
        }

        private static void Collide(Geom a, Geom b)
        {
            bool filtered = (a.CollidesWith & b.CollisionCategories) == 0 && (b.CollidesWith & a.CollisionCategories) == 0;
            if (filtered || a.Body == b.Body || (a.Body.IsStatic && b.Body.IsStatic))
            {
                return;
            }
            Contact contact = Collider.Test(a, b);
            if (contact == null)
            {
                return;
            }
            bool handled = a.OnCollision != null || b.OnCollision != null;
            bool resolve = true;
            if (a.OnCollision != null)
            {
                resolve &= a.OnCollision(a, b, new ContactList { contact });
            }
            if (b.OnCollision != null)
            {
                resolve &= b.OnCollision(b, a, new ContactList { contact.Flip() });
            }
            if (!resolve)
            {
                return;
            }
            // A handler may have moved a body (a goal resets the puck), so test again.
            if (handled)
            {
                contact = Collider.Test(a, b);
            }
            if (contact != null)
            {
                Resolve(a, b, contact);
            }
        }

        /// <summary>
        /// Pushes the shapes apart by inverse mass, then exchanges a normal impulse with the average
        /// restitution and a friction impulse (coefficient sqrt of the product) capped by Coulomb's law.
        /// </summary>
        private static void Resolve(Geom a, Geom b, Contact contact)
        {
            Body bodyA = a.Body;
            Body bodyB = b.Body;
            float inverseMassSum = bodyA.InverseMass + bodyB.InverseMass;
            if (inverseMassSum <= 0f)
            {
                return;
            }
            Vector2 normal = contact.Normal;
            Vector2 point = contact.Position;
            Vector2 correction = normal * (-contact.Separation / inverseMassSum);
            bodyA.Position -= correction * bodyA.InverseMass;
            bodyB.Position += correction * bodyB.InverseMass;

            Vector2 relativeVelocity = bodyB.GetVelocityAt(point) - bodyA.GetVelocityAt(point);
            float normalSpeed = Vector2.Dot(relativeVelocity, normal);
            if (normalSpeed >= 0f)
            {
                return;
            }
            float restitution = (a.RestitutionCoefficient + b.RestitutionCoefficient) * 0.5f;
            float normalImpulse = -(1f + restitution) * normalSpeed / EffectiveInverseMass(bodyA, bodyB, point, normal);
            bodyA.ApplyImpulse(normal * -normalImpulse, point);
            bodyB.ApplyImpulse(normal * normalImpulse, point);

            float friction = (float)Math.Sqrt(a.FrictionCoefficient * b.FrictionCoefficient);
            relativeVelocity = bodyB.GetVelocityAt(point) - bodyA.GetVelocityAt(point);
            Vector2 tangent = relativeVelocity - normal * Vector2.Dot(relativeVelocity, normal);
            float slideSpeed = tangent.Length();
            if (friction <= 0f || slideSpeed < 1e-6f)
            {
                return;
            }
            tangent = tangent / slideSpeed;
            float frictionImpulse = Math.Min(slideSpeed / EffectiveInverseMass(bodyA, bodyB, point, tangent),
                friction * normalImpulse);
            bodyA.ApplyImpulse(tangent * frictionImpulse, point);
            bodyB.ApplyImpulse(tangent * -frictionImpulse, point);
        }

        private static float EffectiveInverseMass(Body bodyA, Body bodyB, Vector2 point, Vector2 direction)
        {
            float armA = VectorMath.Cross(point - bodyA.Position, direction);
            float armB = VectorMath.Cross(point - bodyB.Position, direction);
            return bodyA.InverseMass + bodyB.InverseMass
                + armA * armA * bodyA.InverseInertia + armB * armB * bodyB.InverseInertia;
        }
    }
}
