/*
 * Creates the puck as a dynamic circular body in a Farseer physics simulator and puts it back at
 * its starting point on demand. Initialize must run before Reset, because Reset works on the Body
 * that Initialize creates.
 */
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Mathematics;
using VelreVio.AirHockey.Misc;

namespace VelreVio.AirHockey.Models
{
    /// <summary>
    /// Represents a physics model for a puck
    /// </summary>
    public class PuckModel
    {
        public Body Body { get; set; }
        public Geom Geom { get; set; }

        public float Radius
        {
            get;
            set;
        }
        public float Mass
        {
            get;
            set;
        }
        public Vector2 Position
        {
            get;
            set;
        }

        /// <summary>
        /// Setup the circle model
        /// </summary>
        /// <param name="physicsSimulator"></param>
        public void Initialize(PhysicsSimulator physicsSimulator)
        {
            this.Radius = 4f;
            this.Mass = 1f;
            // (60, 39) is about the middle of the 120 by 79 area walled off in
            // WallModel.InitializeModels. Reset uses the same point, so the two must change
            // together.
            this.Position = new Vector2(60f, 39f);

            Body = BodyFactory.Instance.CreateCircleBody(physicsSimulator, this.Radius, this.Mass);
            Geom = GeomFactory.Instance.CreateCircleGeom(physicsSimulator, Body, this.Radius, 64, 0);
            
            // Zero friction and full restitution keep the puck's own surface from slowing it on
            // contact.
            Geom.FrictionCoefficient = 0.0f;
            Geom.RestitutionCoefficient = 1f;
            Geom.CollisionCategories = HockeyCollisionCategory.Puck;
            // Leaving out the Mouse and Barrier categories lets the puck pass through those bodies
            // while it still collides with every other category.
            Geom.CollidesWith = HockeyCollisionCategory.All & ~HockeyCollisionCategory.Mouse & ~HockeyCollisionCategory.Barrier;

            //  Make the body dynamic
            Geom.Body.IsStatic = false;

            Body.Position = Position;
        }

        /// <summary>
        /// CLears forces on the model so it stops moving
        /// </summary>
        public void Reset()
        {
            // Clearing pending force, impulse and torque along with both velocities stops the puck
            // from carrying motion into the next step after it is moved.
            Body.ClearForce();
            Body.ClearImpulse();
            Body.ClearTorque();
            Body.LinearVelocity = new Vector2(0.0f, 0.0f);
            Body.AngularVelocity = 0.0f;

            Position = new Vector2(60f, 39f);
            Body.Position = Position;
        }
    }
}
