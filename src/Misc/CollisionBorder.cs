using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Mathematics;
using FarseerGames.FarseerPhysics.Collisions;

namespace VelreVio.AirHockey.Misc
{
    /// <summary>
    /// Holds size and pose values before a body exists, then applies them to the body once
    /// Initialize creates it.
    /// </summary>
    public class CollisionBorder
    {
        /// <summary>
        /// Farseer body
        /// </summary>
        public Body Body;

        /// <summary>
        /// The collision border thickness
        /// </summary>
        public float BorderWidth;

        /// <summary>
        /// Farseer geom
        /// </summary>
        public Geom[] Geom;

        /// <summary>
        /// The height to create the collision border at
        /// </summary>
        public float Height;

        /// <summary>
        /// The width to create the collision border at
        /// </summary>
        public float Width;


        private bool _isStatic;
        private float _rotation;
        private float _mass = 1f;
        private Vector2 _position = Vector2.Zero;


        /// <summary>
        /// Initializes a new instance of the <see cref="CollisionBorder"/> class.
        /// </summary>
        /// <param name="width">The width of the collision border.</param>
        /// <param name="height">The height of the collision border.</param>
        /// <param name="borderWidth">Width of the border.</param>
        /// <param name="position">The position.</param>
        public CollisionBorder(float width, float height, float borderWidth, Vector2 position)
        {
            Width = width;
            Height = height;
            BorderWidth = borderWidth;
            _position = position;
        }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>The position.</value>
        public Vector2 Position
        {
            get
            {
                // Before Initialize, returns the stored value; afterwards the body is the source
                // of truth.
                return Body != null ? Body.Position : _position;
            }
            set
            {
                if (Body != null) Body.Position = value;
                // The stored copy is kept in step, so the value survives if the body is replaced.
                _position = value;
            }
        }

        /// <summary>
        /// Gets or sets the rotation.
        /// </summary>
        /// <value>The rotation.</value>
        public float Rotation
        {
            get
            {
                return Body != null ? Body.Rotation : _rotation;
            }
            set
            {
                if (Body != null) Body.Rotation = value;
                _rotation = value;
            }
        }

        /// <summary>
        /// Gets or sets the mass.
        /// </summary>
        /// <value>The mass.</value>
        public float Mass
        {
            get
            {
                return Body != null ? Body.Mass : _mass;
            }
            set
            {
                if (Body != null) Body.Mass = value;
                _mass = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is static.
        /// </summary>
        /// <value><c>true</c> if this instance is static; otherwise, <c>false</c>.</value>
        public bool IsStatic
        {
            get
            {
                return Body != null ? Body.IsStatic : _isStatic;
            }
            set
            {
                if (Body != null) Body.IsStatic = value;
                _isStatic = value;
            }
        }


        /// <summary>
        /// Initializes the static body in the physics world
        /// </summary>
        /// <param name="physicsSimulator">The physicsSimulator.</param>
        public void Initialize(PhysicsSimulator physicsSimulator)
        {
            // We need to create a new body
            Body = BodyFactory.Instance.CreateRectangleBody(physicsSimulator, Width, Height, 1.0f);
            // The border is always static after Initialize, whatever IsStatic held before.
            Body.IsStatic = true;
            // The stored position, rotation and mass are applied after creation; the factory
            // knows none of them.
            Body.Position = _position;
            Body.Rotation = _rotation;
            Body.Mass = _mass;
            LoadPhysics(physicsSimulator);
        }
        private void LoadPhysics(PhysicsSimulator physicsSimulator)
        {
            // Four rectangles BorderWidth thick along the inside of the Width by Height edges:
            // top, bottom, left and right, each placed by its offset from the body's centre.
            Geom = new Geom[4];
            Geom[0] = GeomFactory.Instance.CreateRectangleGeom(physicsSimulator, Body, Width, BorderWidth, new Vector2(0, (BorderWidth - Height) * .5f), 0);
            Geom[1] = GeomFactory.Instance.CreateRectangleGeom(physicsSimulator, Body, Width, BorderWidth, new Vector2(0, (Height - BorderWidth) * .5f), 0);
            Geom[2] = GeomFactory.Instance.CreateRectangleGeom(physicsSimulator, Body, BorderWidth, Height, new Vector2((BorderWidth - Width) * .5f, 0), 0);
            Geom[3] = GeomFactory.Instance.CreateRectangleGeom(physicsSimulator, Body, BorderWidth, Height, new Vector2((Width - BorderWidth) * .5f, 0), 0);
        }
    }
}
