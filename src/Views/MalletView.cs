using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Mathematics;
using VelreVio.AirHockey.Models;
using VelreVio.AirHockey.RenderSystem;
using VelreVio.AirHockey.Misc;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Controls;
namespace VelreVio.AirHockey.Views
{
    /// <summary>
    /// Holds all of the UI information for a MalletModel
    /// </summary>
    public class MalletView
    {
        /// <summary>
        /// Reference to the MalletModel
        /// </summary>
        public MalletModel MalletModel { get; private set; }

        /// <summary>
        /// Sprite to draw for the mallet
        /// </summary>
        private Sprite _sprite;

        /// <summary>
        /// Constructor that requires a MalletModel
        /// </summary>
        /// <param name="malletModel"></param>
        public MalletView(MalletModel malletModel, Sprite sprite)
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
            //  Add the player's mallet to the canvas
            canvas.Children.Add(_sprite);
        }

        /// <summary>
        /// Draw the UI component
        /// </summary>
        public void Draw()
        {
            // Body positions are in simulator units, so they go through ConvertUnits before they
            // are given to the sprite.
            Vector2 displayPos = ConvertUnits.ToDisplayUnits(MalletModel.Body.Position);

            // The sprite is moved only here, so it shows where the body was at the last Draw call.
            _sprite.Position = displayPos;
            // Body.Rotation is in radians. It is converted to degrees before it is handed to the
            // sprite.
            _sprite.Rotation = MathHelper.ToDegrees(MalletModel.Body.Rotation);
        }
    }
}
