using System.Windows;
using System.Windows.Ink;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Mathematics;
using VelreVio.AirHockey.Misc;
using VelreVio.AirHockey.Models;
using VelreVio.AirHockey.RenderSystem;
using System.Windows.Controls;
namespace VelreVio.AirHockey.Views
{
    /// <summary>
    /// Holds all of the UI information for an AiMalletModel
    /// </summary>
    public class AiMalletView
    {
        /// <summary>
        /// Reference to the AiMalletModel
        /// </summary>
        public AiMalletModel MalletModel { get; private set; }

        /// <summary>
        /// Sprite to draw for the mallet
        /// </summary>
        private Sprite _sprite;

        /// <summary>
        /// Constructor that requires an AiMalletModel
        /// </summary>
        /// <param name="malletModel"></param>
        public AiMalletView(AiMalletModel malletModel, Sprite sprite)
        {
            this.MalletModel = malletModel;
            this._sprite = sprite;
        }

        /// <summary>
        /// Add the UI component to a Canvas
        /// </summary>
        /// <param name="physicsSimulator"></param>
        /// <param name="canvas"></param>
        public void Initialize(PhysicsSimulator physicsSimulator, Canvas canvas)
        {
            //  Add the AI's mallet to the canvas
            canvas.Children.Add(_sprite);
        }

        /// <summary>
        /// Draw the UI component
        /// </summary>
        public void Draw()
        {
            // The body position is in simulator units, so it is converted before it reaches the
            // sprite.
            Vector2 displayPos = ConvertUnits.ToDisplayUnits(MalletModel.Body.Position);

            // The sprite follows the AI mallet only when Draw runs, so Draw must be called every
            // frame.
            _sprite.Position = displayPos;
            // Body.Rotation is in radians and is converted to degrees for the sprite.
            _sprite.Rotation = MathHelper.ToDegrees(MalletModel.Body.Rotation);
        }
    }
}
