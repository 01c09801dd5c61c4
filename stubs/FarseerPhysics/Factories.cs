// Replacement of Farseer Physics 2 written for this game (a stand-in): factories that create
// bodies, geoms and springs and add them to the simulator.
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Dynamics.Springs;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FarseerGames.FarseerPhysics.Factories
{
    public class BodyFactory
    {
        private BodyFactory()
        {
        }

        public static BodyFactory Instance { get; } = new BodyFactory();

        /// <summary>Moment of inertia m(w²+h²)/12.</summary>
        public Body CreateRectangleBody(PhysicsSimulator physicsSimulator, float width, float height, float mass)
        {
            Body body = new Body(mass, (width * width + height * height) / 12f);
            physicsSimulator.Bodies.Add(body);
            return body;
        }

        /// <summary>Moment of inertia m·r²/2.</summary>
        public Body CreateCircleBody(PhysicsSimulator physicsSimulator, float radius, float mass)
        {
            Body body = new Body(mass, radius * radius / 2f);
            physicsSimulator.Bodies.Add(body);
            return body;
        }
    }

    public class GeomFactory
    {
        private GeomFactory()
        {
        }

        public static GeomFactory Instance { get; } = new GeomFactory();

        public Geom CreateRectangleGeom(PhysicsSimulator physicsSimulator, Body body, float width, float height)
        {
            return CreateRectangleGeom(physicsSimulator, body, width, height, Vector2.Zero, 0f);
        }

        /// <summary>A rectangle centred at offset from the body, turned by rotationOffset (radians).</summary>
        public Geom CreateRectangleGeom(PhysicsSimulator physicsSimulator, Body body, float width, float height,
            Vector2 offset, float rotationOffset)
        {
            Geom geom = new Geom(body, 0f, width, height, offset, rotationOffset);
            physicsSimulator.Geoms.Add(geom);
            return geom;
        }

        /// <summary>
        /// A true circle: numberOfEdges and collisionGridCellSize only tuned the original's polygon
        /// approximation and are ignored.
        /// </summary>
        public Geom CreateCircleGeom(PhysicsSimulator physicsSimulator, Body body, float radius, int numberOfEdges,
            float collisionGridCellSize)
        {
            Geom geom = new Geom(body, radius, 0f, 0f, Vector2.Zero, 0f);
            physicsSimulator.Geoms.Add(geom);
            return geom;
        }
    }

    public class SpringFactory
    {
        private SpringFactory()
        {
        }

        public static SpringFactory Instance { get; } = new SpringFactory();

        /// <param name="bodyAttachPoint">In the body's local coordinates.</param>
        public FixedLinearSpring CreateFixedLinearSpring(PhysicsSimulator physicsSimulator, Body body,
            Vector2 bodyAttachPoint, Vector2 worldAttachPoint, float springConstant, float dampingConstant)
        {
            FixedLinearSpring spring = new FixedLinearSpring(body, bodyAttachPoint, worldAttachPoint,
                springConstant, dampingConstant);
            physicsSimulator.Springs.Add(spring);
            return spring;
        }
    }
}
