/*
 * Base for models that drag a body with a spring. Inititialize attaches a fixed linear spring to
 * the picked geom's body, and WorldPosition moves the spring's world anchor so the simulator pulls
 * the body toward it. A subclass must set _physicsSimulator before Inititialize is called.
 */
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics.Springs;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Mathematics;

namespace VelreVio.AirHockey.Models
{
    public abstract class SpringModel
    {
        protected PhysicsSimulator _physicsSimulator;
        protected Geom _pickedGeom;

        /// <summary>
        /// The spring's body attach point and its world anchor both start at the body's own
        /// position, so it pulls nothing until WorldPosition changes. 100 and 20 are the spring and
        /// damping constants.
        /// </summary>
        public void Inititialize(Geom malletGeom)
        {
            this._pickedGeom = malletGeom;
            Vector2 pickedBodyWorldPosition = _pickedGeom.Position;

            if (_pickedGeom != null)
            {
                //create a fixedlinearspring to pull the mouse body into the area of the selected body
                _spring = SpringFactory.Instance.CreateFixedLinearSpring(_physicsSimulator, _pickedGeom.Body, _pickedGeom.Body.GetLocalPosition(pickedBodyWorldPosition), pickedBodyWorldPosition, 100.0f, 20.0f);
            }
        }

        /// <summary>
        /// Before a spring exists, the value is only kept in _worldPosition. Afterwards the getter
        /// reads the spring's anchor directly.
        /// </summary>
        public Vector2 WorldPosition
        {
            get
            {
                if (_spring != null)
                {
                    return _spring.WorldAttachPoint;
                }
                return _worldPosition;
            }
            set
            {
                _worldPosition = value;
                if(_spring != null)
                {
                    _spring.WorldAttachPoint = value;
                }
            }
        }
        public Geom Geom { get; set; }
        private Vector2 _worldPosition = new Vector2(0, 0);
        private FixedLinearSpring _spring;
    }
}
