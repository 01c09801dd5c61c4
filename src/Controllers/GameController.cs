/*
 * Drives the game's screen flow and its per-frame loop. Initialize builds a render loop whose
 * Update steps the physics simulator, shows the splash screen, creates the simulator and may
 * insert an ad. When the splash storyboard finishes, the title screen appears, and clicking it
 * shows the game view. The first visit builds the game view with a new model, wires it into the
 * render loop, and gives it a sound controller and Medium quality. Every visit re-arms mouse
 * picking, enables physics, navigates and resets the model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Mathematics;
using VelreVio.AirHockey.Misc;
using VelreVio.AirHockey.RenderSystem;
using VelreVio.AirHockey.Views;

namespace VelreVio.AirHockey.Controllers
  {
  public enum GameQuality
    {
    High,
    Medium,
    Low,
    SuperLow
    }

  public class GameController
    {

    private GameView _gameView;

    private View _pageView;

    private PhysicsSimulator _physicsSimulator;

    private RenderLoop _renderLoop;

    #region Properties

    public GameQuality GameQuality { get; private set; }

    /// <summary>
    /// Guards the one-time build in ShowGameView; clearing it would build a new view and attach a
    /// second set of render loop handlers.
    /// </summary>
    public bool AlreadyInitialized { get; set; }

    #endregion

    public GameController(View pageView)
      {
      _pageView = pageView;
      }
    /// <summary>
    /// Maps each quality to a frame cap and card visibility: High 60 and visible, Medium 30 and
    /// visible, Low 25 and collapsed, SuperLow 20 and collapsed. Needs _gameView, so it fails
    /// before ShowGameView's first build.
    /// </summary>
    public void SetQuality(GameQuality quality)
      {
      GameQuality = quality;
      if (quality == GameQuality.High)
        {
        Application.Current.Host.Settings.MaxFrameRate = 60;
        _gameView.RootbeerCard.Visibility = Visibility.Visible;
        }

      else if (quality == GameQuality.Medium)
        {
        Application.Current.Host.Settings.MaxFrameRate = 30;
        _gameView.RootbeerCard.Visibility = Visibility.Visible;

        }

      else if (quality == GameQuality.Low)
        {
        Application.Current.Host.Settings.MaxFrameRate = 25;
        _gameView.RootbeerCard.Visibility = Visibility.Collapsed;
        }

      else if (quality == GameQuality.SuperLow)
        {
        Application.Current.Host.Settings.MaxFrameRate = 20;
        _gameView.RootbeerCard.Visibility = Visibility.Collapsed;
        }

      }

    public void Initialize()
      {
      InitializeRenderLoop();
      ShowSplashScreenView();
      InitializePhysicsSimulator();
      ShowAd();
      }

    private void ShowSplashScreenView()
      {
      SplashScreen splashScreenView = new SplashScreen();
      // The end of the splash storyboard, not a timer here, triggers the switch to the title
      // screen.
      splashScreenView.TimedStoryboard.Completed += TimedStoryboard_Completed;
      ViewController.Navigate(splashScreenView, true);
      }

    private void ShowTitleScreenView()
      {
      TitleScreen titleScreenView = new TitleScreen();
      titleScreenView.ScreenClicked += TitleScreen_Clicked;
      ViewController.Navigate(titleScreenView, true);
      }

    void TitleScreen_Clicked(object sender, EventArgs e)
      {
      ShowGameView();
      }

    private void TimedStoryboard_Completed(object sender, EventArgs e)
      {
      ShowTitleScreenView();


      }


    private void ShowGameView()
      {
      if (!AlreadyInitialized)
        {
        var gameModel = new Models.GameModel();
        gameModel.GameOver += GameModelGameOver;

        _gameView = new GameView(gameModel, this);
        _gameView.Initialize(_physicsSimulator);

        _renderLoop.Update += _gameView.Update;
        _renderLoop.Draw += _gameView.Draw;
        _gameView.Loaded += _gameView_Loaded;

        // Must follow creation of _gameView because it reads the view's LayoutRoot and GameModel.
        initilizeControllers();
        this.SetQuality(GameQuality.Medium);


        AlreadyInitialized = true;

        }


      // Runs on every visit, outside the one-time guard.
      _gameView.InitializeMousePicker(_physicsSimulator);

      _physicsSimulator.Enabled = true;
      ViewController.Navigate(_gameView, true);

      // Resetting on each visit starts every session fresh.
      _gameView.GameModel.Reset();
      }

    void _gameView_Loaded(object sender, RoutedEventArgs e)
    {
  }

    /// <summary>
    /// Game over restarts play in place by resetting the model, with no navigation.
    /// </summary>
    private void GameModelGameOver(object sender, EventArgs e)
      {

      _gameView.GameModel.Reset();
      }
    private void ShowAd()
    {
      Advertisement ad = new Advertisement();


      // Inserting only when no ad is already on the page avoids a duplicate.
      if (ad.AreAdsEnabled && !ad.IsAdOnPage())
      {
        ad.TryDomInsertion(ad.GetAdvertisementHtml(), "RBAd");
    }



      if (ad.AreAdsEnabled)
      {
      }
    }
    private void InitializeRenderLoop()
      {
      _renderLoop = new RenderLoop(10, 0);
      _renderLoop.Update += _renderLoop_Update;
      _renderLoop.Initialize();
      }

    private void InitializePhysicsSimulator()
      {
      _physicsSimulator = new PhysicsSimulator();
      // Five display units per simulation unit, so 50 display units become 10.
      ConvertUnits.SetDisplayUnitToSimUnitRatio(5f);
      }

    private void _renderLoop_Update(TimeSpan elapsedTime)
      {
      // A 16 ms frame steps the simulator by 0.016 seconds.
      _physicsSimulator.Update((float)elapsedTime.TotalSeconds);
      }
    private void initilizeControllers()
    {
      SoundController = new SoundController(_gameView.LayoutRoot);

      _gameView.GameModel.SoundController = SoundController;
    }

    /// <summary>
    /// Stays null until ShowGameView first builds the view.
    /// </summary>
    public SoundController SoundController { get; private set; }


    }
  }
