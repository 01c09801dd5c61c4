// Replacement of Farseer Physics 2 written for this game (a stand-in): a spring from a point on a
// body to a fixed point in the world.
using FarseerGames.FarseerPhysics.Mathematics;

namespace FarseerGames.FarseerPhysics.Dynamics.Springs
{
    public class FixedLinearSpring
    {
        private readonly Body _body;
        private readonly Vector2 _bodyAttachPoint;
        private readonly float _springConstant;
        private readonly float _dampingConstant;

        internal FixedLinearSpring(Body body, Vector2 bodyAttachPoint, Vector2 worldAttachPoint,
            float springConstant, float dampingConstant)
        {
            _body = body;
            _bodyAttachPoint = bodyAttachPoint;
            WorldAttachPoint = worldAttachPoint;
            _springConstant = springConstant;
            _dampingConstant = dampingConstant;
        }

        public Vector2 WorldAttachPoint { get; set; }

        /// <summary>
        /// Pulls the body's attach point toward WorldAttachPoint with springConstant·distance, less
        /// dampingConstant times the attach point's speed along the spring. Applied at the attach
        /// point, so an off-centre point also gives torque.
        /// </summary>
        internal void ApplyForce()
        {
            if (_body.IsStatic)
            {
                return;
            }
            Vector2 attachPoint = _body.GetWorldPosition(_bodyAttachPoint);
            Vector2 stretch = WorldAttachPoint - attachPoint;
            float distance = stretch.Length();
            if (distance < 1e-6f)
            {
                return;
            }
            Vector2 direction = stretch / distance;
            float speed = Vector2.Dot(_body.GetVelocityAt(attachPoint), direction);
            _body.ApplyForce(direction * (_springConstant * distance - _dampingConstant * speed), attachPoint);
        }
    }
}
