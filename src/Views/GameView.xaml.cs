/*
 * Hosts the game screen. Initialize sets up the GameModel in the physics simulator and builds a
 * sprite-backed view for each goal, mallet and puck on LayoutRoot. Draw pushes the sprite
 * positions, scores, countdown and win or loss message into the UI. The options button opens a
 * modal menu and freezes the game; saving applies the sound, quality and full-screen settings.
 * Both save and cancel resume play only when no countdown is running. InitializeMousePicker needs
 * the player mallet view, so it must follow Initialize.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using VelreVio.AirHockey.Content;
using VelreVio.AirHockey.Controllers;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Mathematics;
using VelreVio.AirHockey.Misc;
using VelreVio.AirHockey.Models;
using VelreVio.AirHockey.RenderSystem;

namespace VelreVio.AirHockey.Views
{
    public partial class GameView : UserControl
    {
        public GameModel GameModel;
        private readonly GameController _gameController;
        private PuckView _puckView;
        private MalletView _malletView;
        private AiMalletView _aiMalletView;
        private List<GoalView> _goalViews;
        private OptionMenu _optionsMenu;

        public GameView(GameModel gameModel, GameController gameController)
        {
            InitializeComponent();
            GameModel = gameModel;
            _gameController = gameController;
        }

        /// <summary>
        /// The model is initialized before the views because each view is built from a model
        /// created there.
        /// </summary>
        public void Initialize(PhysicsSimulator physicsSimulator)
        {
            GameModel.Initialize(physicsSimulator);
            InitializeViews(physicsSimulator);
            // With zero gravity, the puck and mallets move only through contacts and applied
            // forces.
            physicsSimulator.Gravity = new Vector2(0, 0);
        }

        /// <summary>
        /// Each piece is drawn only if Initialize created its view.
        /// </summary>
        public void Draw(TimeSpan elapsedTime)
        {
            if (_puckView != null)
                _puckView.Draw();
            if (_aiMalletView != null)
                _aiMalletView.Draw();
            if (_malletView != null)
                _malletView.Draw();

            // A score's text is rewritten only when it differs, so an unchanged score causes no UI
            // update on each frame.
            if(eastScore.Text != GameModel.EastScore.ToString())
                eastScore.Text = GameModel.EastScore.ToString();
            if (westScore.Text != GameModel.WestScore.ToString())
                westScore.Text = GameModel.WestScore.ToString();
            // The countdown number is shown while TimerValue is above zero and collapsed once it
            // reaches zero.
            if(GameModel.TimerValue > 0)
            {
                timer.Visibility = Visibility.Visible;
                timer.Text = GameModel.TimerValue.ToString();
            }
            else
            {
                if(timer.Visibility == Visibility.Visible)
                    timer.Visibility = Visibility.Collapsed;
            }

            // PlayerWon is checked first; with neither flag set, the message is hidden.
            if(GameModel.PlayerWon)
            {
                GameOverMessage.Text = "You won!";
                GameOverMessage.Visibility = Visibility.Visible;
            }
            else if(GameModel.AiWon)
            {
                GameOverMessage.Text = "You lost.";
                GameOverMessage.Visibility = Visibility.Visible;
            }
            else
            {
                GameOverMessage.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Does no per-update work; state comes from the model, and drawing happens in Draw.
        /// </summary>
        public void Update(TimeSpan elapsedTime)
        {
        }

        /// <summary>
        /// Each view is built only when its model exists and is then attached to LayoutRoot.
        /// </summary>
        private void InitializeViews(PhysicsSimulator physicsSimulator)
        {
            if(GameModel.GoalEast != null && GameModel.GoalWest != null)
            {
                _goalViews = InitializeGoals(GameModel.GoalEast, GameModel.GoalWest, physicsSimulator);
                foreach(var goalView in _goalViews)
                {
                    goalView.Initialize(physicsSimulator, LayoutRoot);
                }
            }

            if(GameModel.AiMallet != null)
            {
                _aiMalletView = initializeAiMallet(GameModel.AiMallet, physicsSimulator);
                _aiMalletView.Initialize(physicsSimulator, LayoutRoot);
            }
            if(GameModel.PlayerMallet != null)
            {
                _malletView = initializeMallet(GameModel.PlayerMallet, physicsSimulator);
                _malletView.Initialize(physicsSimulator, LayoutRoot);
            }
            if(GameModel.PuckModel != null)
            {
                _puckView = initializePuck(GameModel.PuckModel, physicsSimulator);
                _puckView.Initialize(physicsSimulator, LayoutRoot);
            }
        }

        private List<GoalView> InitializeGoals(GoalModel east, GoalModel west, PhysicsSimulator simulator)
        {
            // Each goal is drawn as a transparent circle with a red outline 4 thick, whose radius
            // is half the goal height in display units. Because Origin is set to the sprite
            // centre, Position places the circle's centre: the east circle sits at x =
            // GameModel.Width and the west one at x = 0.
            var ellipseEast = ShapeFactory.CreateCircle(ConvertUnits.ToDisplayUnits(east.Height / 2f), Colors.Transparent, Colors.Red, 4);
            var spriteEast = new Sprite(ellipseEast);
            spriteEast.Origin = new Vector2(spriteEast.Width / 2f, spriteEast.Height / 2f);
            spriteEast.Position = new Vector2(ConvertUnits.ToDisplayUnits(GameModel.Width), ConvertUnits.ToDisplayUnits(east.Position.Y));
            var goalEast = new GoalView(east, spriteEast);

            var ellipseWest = ShapeFactory.CreateCircle(ConvertUnits.ToDisplayUnits(east.Height / 2f), Colors.Transparent, Colors.Red, 4);
            var spriteWest = new Sprite(ellipseWest);
            spriteWest.Origin = new Vector2(spriteWest.Width / 2f, spriteWest.Height / 2f);
            spriteWest.Position = new Vector2(0, ConvertUnits.ToDisplayUnits(east.Position.Y));
            var goalWest = new GoalView(east, spriteWest);
            var result = new List<GoalView>();
            result.Add(goalEast);
            result.Add(goalWest);
            return result;
        }

        private AiMalletView initializeAiMallet(AiMalletModel model, PhysicsSimulator physicsSimulator)
        {
            // Mallets and the puck are drawn as circles of the model's radius in display units,
            // centred on the sprite origin; the red fill marks the AI mallet and the blue fill the
            // player's.
            var diskImage = ShapeFactory.CreateCircle(ConvertUnits.ToDisplayUnits(model.Radius), Colors.Red, Colors.Black, 2);
            var sprite = new Sprite(diskImage);
            sprite.Origin = new Vector2(sprite.Width / 2f, sprite.Height / 2f);

            var aiMalletView = new AiMalletView(model, sprite);
            return aiMalletView;
        }

        private MalletView initializeMallet(MalletModel model, PhysicsSimulator physicsSimulator)
        {
            var diskImage = ShapeFactory.CreateCircle(ConvertUnits.ToDisplayUnits(model.Radius), Colors.Blue, Colors.Black, 2);
            var sprite = new Sprite(diskImage);
            sprite.Origin = new Vector2(sprite.Width / 2f, sprite.Height / 2f);

            var malletView = new MalletView(model, sprite);
            return malletView;
        }

        private PuckView initializePuck(PuckModel model, PhysicsSimulator physicsSimulator)
        {
            var diskImage = ShapeFactory.CreateCircle(ConvertUnits.ToDisplayUnits(model.Radius), Colors.Black, Colors.Black, 2);
            var sprite = new Sprite(diskImage);
            sprite.Origin = new Vector2(sprite.Width / 2f, sprite.Height / 2f);

            var puckView = new PuckView(model, sprite);
            return puckView;
        }

        /// <summary>
        /// Must run after Initialize, because it attaches the mouse spring to the player mallet
        /// view's geom.
        /// </summary>
        public void InitializeMousePicker(PhysicsSimulator physicsSimulator)
        {
            GameModel.MouseSpringModel = new MouseSpringModel(physicsSimulator, LayoutRoot);
            GameModel.MouseSpringModel.Inititialize(_malletView.MalletModel.Geom);
        }

        /// <summary>
        /// Clicks are ignored while the root view is mid-transition. The menu and its handlers are
        /// created only when no menu is open. Disabling physics and setting Paused freezes both
        /// play and any running countdown.
        /// </summary>
        private void optionsButton_Click(object sender, RoutedEventArgs e)
        {
            if(ViewController.CurrentView.InTransition)
                return;
            if(_optionsMenu == null)
            {
                _optionsMenu = new OptionMenu();
                _optionsMenu.AttemptedSave += AttemptedSave_Click;
                _optionsMenu.AttemptedCancel += AttemptedCancel_Click;
            }
            _optionsMenu.SetValues(GameModel.SoundController.Enabled, Application.Current.Host.Content.IsFullScreen, _gameController.GameQuality);
            ViewController.ShowModal(_optionsMenu);
            GameModel.IsMovable = false;
            GameModel.Paused = true;
        }

        /// <summary>
        /// Closes the menu without applying changes. Physics resumes here only if the countdown has
        /// finished; otherwise the countdown's last tick enables it. Clearing _optionsMenu makes
        /// the next click build a fresh menu.
        /// </summary>
        private void AttemptedCancel_Click(object sender, EventArgs e)
        {
            if(sender is OptionMenu)
            {
                ViewController.HideModal((OptionMenu)sender);
            }
            if(GameModel.TimerValue <= 0)
                GameModel.IsMovable = true;
            GameModel.Paused = false;
            _optionsMenu = null;
        }

        /// <summary>
        /// Sound and full screen are always applied, but quality is applied only when it has
        /// changed; resuming follows the same countdown rule as cancel.
        /// </summary>
        private void AttemptedSave_Click(object sender, RoutedEventArgs e)
        {
            if(_optionsMenu != null)
            {
                var options = _optionsMenu;
                GameModel.SoundController.Enabled = options.SoundOn;
                if(_gameController.GameQuality != options.Quality)
                    _gameController.SetQuality(options.Quality);
                Application.Current.Host.Content.IsFullScreen = options.FullScreenOn;
                ViewController.HideModal(options);
            }
            if (GameModel.TimerValue <= 0)
                GameModel.IsMovable = true;
            GameModel.Paused = false;
            _optionsMenu = null;
        }
    }
}
