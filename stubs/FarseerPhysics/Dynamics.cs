// Replacement of Farseer Physics 2 written for this game (a stand-in): the rigid body that the
// simulator moves.
using FarseerGames.FarseerPhysics.Mathematics;

namespace FarseerGames.FarseerPhysics.Dynamics
{
    public class Body
    {
        private readonly float _inertiaPerMass;
        private float _mass;
        private Vector2 _force;
        private float _torque;

        /// <param name="inertiaPerMass">The shape's moment of inertia for a mass of 1.</param>
        internal Body(float mass, float inertiaPerMass)
        {
            _inertiaPerMass = inertiaPerMass;
            Mass = mass;
            LinearDragCoefficient = 0.001f;
        }

        public Vector2 Position { get; set; }
        /// <summary>Radians.</summary>
        public float Rotation { get; set; }
        public Vector2 LinearVelocity { get; set; }
        public float AngularVelocity { get; set; }
        public float LinearDragCoefficient { get; set; }
        public float QuadraticDragCoefficient { get; set; }
        /// <summary>A static body never moves by itself and has infinite mass in collisions.</summary>
        public bool IsStatic { get; set; }

        public float Mass
        {
            get => _mass;
            set
            {
                _mass = value;
                MomentOfInertia = value * _inertiaPerMass;
            }
        }

        internal float MomentOfInertia { get; private set; }
        internal float InverseMass => IsStatic ? 0f : 1f / _mass;
        internal float InverseInertia => IsStatic || MomentOfInertia <= 0f ? 0f : 1f / MomentOfInertia;

        public void ClearForce() => _force = Vector2.Zero;

        public void ClearTorque() => _torque = 0f;

        /// <summary>
        /// Collision impulses change the velocity at once, so no impulse is ever pending between
        /// steps and there is nothing to clear.
        /// </summary>
        public void ClearImpulse()
        {
        }

        public Vector2 GetLocalPosition(Vector2 worldPosition) => VectorMath.Rotate(worldPosition - Position, -Rotation);

        internal Vector2 GetWorldPosition(Vector2 localPosition) => Position + VectorMath.Rotate(localPosition, Rotation);

        internal Vector2 GetVelocityAt(Vector2 worldPoint) =>
            IsStatic ? Vector2.Zero : LinearVelocity + VectorMath.Cross(AngularVelocity, worldPoint - Position);

        internal void ApplyForce(Vector2 force, Vector2 worldPoint)
        {
            _force += force;
            _torque += VectorMath.Cross(worldPoint - Position, force);
        }

        internal void ApplyImpulse(Vector2 impulse, Vector2 worldPoint)
        {
            if (IsStatic)
            {
                return;
            }
            LinearVelocity += impulse * InverseMass;
            AngularVelocity += VectorMath.Cross(worldPoint - Position, impulse) * InverseInertia;
        }

        /// <summary>
        /// Semi-implicit Euler. Drag (-c·v and -c·|v|·v) is applied implicitly, dividing the velocity,
        /// so strong drag such as the mallets' cannot overshoot and reverse the motion.
        /// </summary>
        internal void Integrate(float dt, Vector2 gravity)
        {
            if (!IsStatic)
            {
                float drag = LinearDragCoefficient + QuadraticDragCoefficient * LinearVelocity.Length();
                Vector2 velocity = LinearVelocity + (_force * InverseMass + gravity) * dt;
                LinearVelocity = velocity / (1f + drag * dt * InverseMass);
                AngularVelocity += _torque * InverseInertia * dt;
                Position += LinearVelocity * dt;
                Rotation += AngularVelocity * dt;
            }
            _force = Vector2.Zero;
            _torque = 0f;
        }
    }
}
