/*
 * Holds the air hockey game state and runs each match. Initialize builds the puck, mallets, goals,
 * walls and barriers in the physics simulator, hooks collision handlers onto their geoms and
 * starts the two AI timers; Reset then zeroes the scores and starts a countdown. Play is frozen by
 * disabling the simulator through IsMovable. The one-second reset timer counts TimerValue down and
 * then either re-enables play or, once a side has won, raises GameOver. A goal adds a point and
 * starts either a three-second countdown or, at seven points, a five-second one that ends the
 * match.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using VelreVio.AirHockey.Controllers;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Mathematics;
using FarseerGames.FarseerPhysics.Collisions;
using System.Windows.Threading;
namespace VelreVio.AirHockey.Models
{
    /// <summary>	
    /// The top level data structure for the air hockey game
    /// </summary>	
    public class GameModel
    {
        /// <summary>
        /// Raised by the reset timer when a countdown reaches zero after a victory. It is a public
        /// delegate field, so a null value means no subscriber.
        /// </summary>
        public EventHandler GameOver;
        private bool _isMovable;
        private DispatcherTimer _postureTimer;
        private DispatcherTimer _positionTimer;
        private DispatcherTimer _resetTimer;
        private PhysicsSimulator _physicsSimulator;

        /// <summary>
        /// The width of the game area
        /// </summary>
        public float Width = 120;
        /// <summary>
        /// The height of the game area
        /// </summary>
        public float Height = 79;

        /// <summary>
        /// Seconds left in the current countdown; while it is above zero the simulator stays
        /// disabled and the view shows the number.
        /// </summary>
        public int TimerValue { get; set; }
        /// <summary>
        /// HandleVictory sets these two flags so that exactly one is true, and Reset clears both;
        /// while either is true, the end of the countdown raises GameOver instead of resuming play.
        /// </summary>
        public bool PlayerWon { get; set; }
        public bool AiWon { get; set; }

        /// <summary>
        /// While true, reset-timer ticks still fire but do not decrease TimerValue, which freezes
        /// the countdown.
        /// </summary>
        public bool Paused { get; set; }

        /// <summary>
        /// TRUE IFF the physics simulation is running.
        /// </summary>
        public bool IsMovable
        {
            // Reads false until Initialize supplies a simulator, and writes before then are
            // dropped.
            get
            {
                if(_physicsSimulator == null)
                    return false;
                return _physicsSimulator.Enabled;
            }
            set
            {
                if(_physicsSimulator != null)
                    _physicsSimulator.Enabled = value;
            }
        }

        public void Initialize(PhysicsSimulator physicsSimulator)
        {
            _physicsSimulator = physicsSimulator;
            // Models come first because the collision handlers attach to their geoms.
            InitializeModels(physicsSimulator);
            InitializeCollisionHandlers();
            InitilizeControllers();

            // 75 ms is 750,000 ticks at 10,000 ticks per millisecond; the target position is
            // recomputed at this rate and the posture at twice the interval, every 150 ms.
            const long positionTimerSpan = 75;
            _positionTimer = new DispatcherTimer();
            _positionTimer.Interval = new TimeSpan(positionTimerSpan * TimeSpan.TicksPerMillisecond);
            _positionTimer.Tick += _positionTimer_IntervalCompleted;
            _positionTimer.Start();

            _postureTimer = new DispatcherTimer();
            _postureTimer.Interval = new TimeSpan(2*positionTimerSpan * TimeSpan.TicksPerMillisecond);
            _postureTimer.Tick += _postureTimer_IntervalCompleted;
            _postureTimer.Start();

            // The reset timer is only created here; Reset starts it through startTimer, so Reset
            // must come after this.
            _resetTimer = new DispatcherTimer();
            _resetTimer.Interval = new TimeSpan(0, 0, 1);
            _resetTimer.Tick += ResetTimerIntervalCompleted;
            Reset();
        }

        /// <summary>
        /// Starts a new match: clears both winner flags and both scores, returns the mallets and
        /// puck to their start positions, freezes physics and begins a five-second countdown.
        /// </summary>
        public void Reset()
        {
            PlayerWon = false;
            AiWon = false;
            WestScore = 0;
            EastScore = 0;
            PlayerMallet.Reset();
            AiMallet.Reset();
            PuckModel.Reset();
            IsMovable = false;
            startTimer(5);
        }

        private void startTimer(int seconds)
        {
            TimerValue = seconds;
            _resetTimer.Start();
            IsMovable = false;
        }

        /// <summary>
        /// Example: startTimer(3) sets TimerValue to 3, and the ticks bring it to 2, 1 and 0, so
        /// play resumes on the third tick. The timer stops on every tick and restarts only while
        /// the count is still positive, so it halts itself at zero. While Paused, it keeps
        /// restarting without counting down.
        /// </summary>
        private void ResetTimerIntervalCompleted(object sender, EventArgs e)
        {
            if (!Paused)
                TimerValue--;
            _resetTimer.Stop();
            if (TimerValue <= 0)
            {
                if (!PlayerWon &&
                    !AiWon)
                {
                    IsMovable = true;
                }
                else
                {
                    if(GameOver != null)
                        GameOver(this, EventArgs.Empty);
                }
            }
            else
                _resetTimer.Start();
        }

      
        /// <summary>
        /// The AI mallet is built before AiModel because AiModel is initialized with that mallet's
        /// geom.
        /// </summary>
        private void InitializeModels(PhysicsSimulator physicsSimulator)
        {
            AiMallet = new AiMalletModel();
            AiMallet.Initialize(physicsSimulator);
            AiModel = new AiModel(physicsSimulator);
            AiModel.Inititialize(AiMallet.Geom);

            PlayerMallet = new MalletModel();
            PlayerMallet.Initialize(physicsSimulator);
            GoalWest = new GoalModel();
            GoalWest.Initialize(physicsSimulator, false);
            GoalEast = new GoalModel();
            GoalEast.Initialize(physicsSimulator, true);
            BarrierModels = BarrierModel.InitilizeModels(physicsSimulator);
            WallModels = WallModel.InitializeModels(physicsSimulator);
            PuckModel = new PuckModel();
            PuckModel.Initialize(physicsSimulator);

            PlayerMallet.Reset();
            AiMallet.Reset();
            PuckModel.Reset();
        }

        private void InitializeCollisionHandlers()
        {
            if(PuckModel != null)
            {
                PuckModel.Geom.OnCollision += OnPuckCollision;
            }
            if(GoalEast != null)
            {
                GoalEast.Geom.OnCollision += OnEastGoalCollision;
            }
            if(GoalWest != null)
            {
                GoalWest.Geom.OnCollision += OnWestGoalCollision;
            }
            if(WallModels != null)
            {
                foreach (var wallModel in WallModels)
                {
                    wallModel.Geom.OnCollision += OnWallCollision;
                }
            }
        }

        /// <summary>
        /// Keeps each mallet on its own half, but only when some wall geom collides. With Width 120
        /// the middle is 60: a player mallet of radius 3 whose right edge passes 60 is moved to X =
        /// 60 - 6 - 0.1 = 53.9, and the AI mallet is mirrored onto the right side. Y is unchanged,
        /// and returning true lets the collision proceed.
        /// </summary>
        private bool OnWallCollision(Geom geom1, Geom geom2, ContactList contactList)
        {
            var middle =Width/2f;
            if(PlayerMallet.Body.Position.X + PlayerMallet.Radius > middle)
            {
                PlayerMallet.Body.Position = new Vector2(middle - PlayerMallet.Radius*2 - .1f, PlayerMallet.Body.Position.Y);
            }
            if(AiMallet.Body.Position.X + AiMallet.Radius < middle)
            {
                AiMallet.Body.Position = new Vector2(middle + AiMallet.Radius*2 + .1f, AiMallet.Body.Position.Y);
            }
            return true;
        }

        private bool OnPuckCollision(Geom geom1, Geom geom2, ContactList contactList)
        {
            SoundController.QueueSound(Controllers.SoundLibrary.PuckHit);
            return true;
        }


        /// <summary>
        /// Adds to WestScore. The victory check runs before the pieces are reset, and the goal
        /// sound is queued in both outcomes. Below seven points, play resumes after a three-second
        /// countdown.
        /// </summary>
        private bool OnEastGoalCollision(Geom geom1, Geom geom2, ContactList contactList)
        {
            WestScore++;
            var victoryConditionsMet = PlayerVictoryConditionsMet();
            PlayerMallet.Reset();
            AiMallet.Reset();
            PuckModel.Reset();
            SoundController.QueueSound(Controllers.SoundLibrary.Goal);
            if(!victoryConditionsMet)
            {
                startTimer(3);
            }
            else
            {
                HandleVictory(true);
            }
            return true;
        }
     
        /// <summary>
        /// Adds to EastScore. The pieces are reset and the sound is queued only when this point
        /// does not win; a winning point goes straight to HandleVictory with the AI as the winner.
        /// </summary>
        private bool OnWestGoalCollision(Geom geom1, Geom geom2, ContactList contactList)
        {
            EastScore++;
            var victoryConditionsMet = AiVictoryConditionsMet();
            if (!victoryConditionsMet)
            {
                startTimer(3);
                PlayerMallet.Reset();
                AiMallet.Reset();
                PuckModel.Reset();
                SoundController.QueueSound(Controllers.SoundLibrary.Goal);
            }
            else
            {
                HandleVictory(false);
            }
            return true;
        }

        /// <summary>
        /// The five-second countdown started here ends in GameOver rather than a resumed game,
        /// because one of the flags is now set.
        /// </summary>
        private void HandleVictory(bool playerWon)
        {
            PlayerWon = playerWon;
            AiWon = !playerWon;
            startTimer(5);
        }

        /// <summary>
        /// A side wins on reaching seven points; because the test is &gt;=, any score from seven up
        /// counts.
        /// </summary>
        private bool PlayerVictoryConditionsMet()
        {
            return WestScore >= 7;
        }
        private bool AiVictoryConditionsMet()
        {
            return EastScore >= 7;
        }

        private void InitilizeControllers()
        {
            AiController = new AIController();
        }

        /// <summary>
        /// Every 150 ms the AI model receives the puck geom, the AI mallet position, the point
        /// (Width, Height / 2), which is (120, 39.5), and Width. The stop-start pair restarts the
        /// interval from the end of this handler.
        /// </summary>
        private void _postureTimer_IntervalCompleted(object sender, EventArgs e)
        {
            AiModel.CalculatePosture(PuckModel.Geom, AiMallet.Position, new Vector2(Width, Height / 2f), Width);
            _postureTimer.Stop();
            _postureTimer.Start();
        }
        /// <summary>
        /// Every 75 ms the target is recomputed from the puck geom, the AI mallet position and the
        /// same point (120, 39.5).
        /// </summary>
        private void _positionTimer_IntervalCompleted(object sender, EventArgs e)
        {
            AiModel.CalculateTargetPosition(PuckModel.Geom, AiMallet.Position, new Vector2(Width, Height / 2f));
            _positionTimer.Stop();
            _positionTimer.Start();
        }

        #region model properties
        public MalletModel PlayerMallet { get; private set; }
        public AiMalletModel AiMallet { get; private set; }
        public AiModel AiModel { get; private set; }
        /// <summary>
        /// Unlike the other models, this one is assigned from outside by the view's
        /// InitializeMousePicker.
        /// </summary>
        public MouseSpringModel MouseSpringModel { get; set; }
        public PuckModel PuckModel { get; private set; }
        public List<WallModel> WallModels { get; private set; }
        public List<BarrierModel> BarrierModels { get; private set; }
        public GoalModel GoalWest { get; private set; }
        public GoalModel GoalEast { get; private set; }

        #endregion
        #region controller properties
        public AIController AiController { get; private set; }
        #endregion

        /// <summary>
        /// Assigned from outside; the puck and goal collision handlers queue sounds through it, so
        /// it must be set before play starts.
        /// </summary>
        public SoundController SoundController { get; set; }
        #region score mangement
        /// <summary>
        /// EastScore rises on west-goal collisions and WestScore on east-goal collisions.
        /// </summary>
        public int EastScore {get;set;}
        public int WestScore { get; set; }
        #endregion

    }
}
