using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Mathematics;
using VelreVio.AirHockey.Models;
using VelreVio.AirHockey.RenderSystem;
using System.Windows.Controls;
namespace VelreVio.AirHockey.Views
{
    /// <summary>
    /// Holds all of the UI information for a PuckModel
    /// </summary>
    public class PuckView
    {
        /// <summary>
        /// Reference to the PuckModel
        /// </summary>
        public PuckModel PuckModel { get; private set; }

        /// <summary>
        /// Sprite to draw for the Puck
        /// </summary>
        private Sprite _sprite;

        /// <summary>
        /// Constructor that requires a PuckModel
        /// </summary>
        /// <param name="puckModel"></param>
        public PuckView(PuckModel puckModel, Sprite sprite)
        {
            this.PuckModel = puckModel;
            this._sprite = sprite;
        }

        /// <summary>
        /// Add the UI component to a Canvas
        /// </summary>
        /// <param name="physicsSimulator"></param>
        /// <param name="canvas"></param>
        public void Initialize(PhysicsSimulator physicsSimulator, Canvas canvas)
        {
            //  Add the puck to the canvas
            canvas.Children.Add(_sprite);
        }

        /// <summary>
        /// Draw the UI component
        /// </summary>
        public void Draw()
        {
            // The body position is in simulator units, while the sprite is placed in display
            // units.
            Vector2 displayPos = ConvertUnits.ToDisplayUnits(PuckModel.Body.Position);

            // The sprite is updated only when Draw runs, so it lags the body between calls.
            _sprite.Position = displayPos;
            // Body.Rotation is in radians, so it is converted to degrees for the sprite.
            _sprite.Rotation = MathHelper.ToDegrees(PuckModel.Body.Rotation);
        }
    }
}
