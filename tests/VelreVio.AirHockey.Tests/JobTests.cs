/*
 * Drives the whole game, one fact per feature, through the Game and Plugin helpers. A fact starts
 * the game with Game.Start, StartMatch or StartPlay. It then alternates between setting model
 * state or input and calling Game.Run, and checks the models, the elements shown and the text
 * reports that Game collects. World positions are in table units: the puck starts at (60, 39)
 * between mallets at x 15 and x 105, and the mouse point (250, 200) maps to (50, 40). The last
 * fact builds its own PhysicsSimulator and uses no game at all.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Mathematics;
using VelreVio.AirHockey.Content;
using VelreVio.AirHockey.Controllers;
using VelreVio.AirHockey.Misc;
using VelreVio.AirHockey.Models;
using VelreVio.AirHockey.Views;
using Xunit;

namespace VelreVio.AirHockey.Tests
{
    /// <summary>
    /// One test for each job the game offers, through App as the start program runs it.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void StartShowsTheSplashScreenThenFadesToTheTitleScreen()
        {
            Game.Start();
            Game.Run(0.1);

            Assert.Same(ViewController.CurrentView, Application.Current.RootVisual);
            Canvas pages = Game.Shown<Canvas>().First(c => c.Name == "RootCanvas");
            Assert.IsType<SplashScreen>(Plugin.ChildrenOf(pages).First());
            Assert.IsType<TitleScreen>(Plugin.ChildrenOf(pages).Last());
            Assert.True(ViewController.CurrentView.InTransition);

            // By 0.7 seconds in all the fade has finished and the splash screen has been taken out
            // of RootCanvas.
            Game.Run(0.6);
            Assert.False(ViewController.CurrentView.InTransition);
            Assert.IsType<TitleScreen>(Plugin.ChildrenOf(pages).Single());
        }

        [Fact]
        public void AClickOnTheTitleStartsAMatchWithACountdown()
        {
            GameModel game = Game.StartMatch();

            Assert.Empty(Game.Shown<TitleScreen>());
            Assert.Equal("0", ((TextBlock)Plugin.Find("westScore")).Text);
            Assert.Equal("0", ((TextBlock)Plugin.Find("eastScore")).Text);
            Assert.Equal(new Vector2(60, 39), game.PuckModel.Body.Position);
            Assert.Equal(new Vector2(15, 39), game.PlayerMallet.Body.Position);
            Assert.Equal(new Vector2(105, 39), game.AiMallet.Body.Position);
            Assert.Equal(5, game.TimerValue);
            Assert.Equal("5", ((TextBlock)Plugin.Find("timer")).Text);

            // A mouse move during the countdown must not reach the mallet, which is still locked a
            // second later with the timer at 4.
            Plugin.MouseMove(250, 200);
            Game.Run(1);
            Assert.Equal(4, game.TimerValue);
            Assert.False(game.IsMovable);
            Assert.Equal(new Vector2(15, 39), game.PlayerMallet.Body.Position);
        }

        [Fact]
        public void ThePlayersMalletFollowsTheMouseOnItsOwnHalf()
        {
            GameModel game = Game.StartPlay();

            // The spring target takes the mouse point at once, while the mallet body only follows
            // over time; hence the 1.5 seconds before checking that it has moved past x 20 from
            // its start at 15.
            Plugin.MouseMove(250, 200);
            Assert.Equal(new Vector2(50, 40), game.MouseSpringModel.WorldPosition);
            Game.Run(1.5);
            Assert.True(game.PlayerMallet.Position.X > 20);

            // This point maps into the computer's half, past the middle at x 60; five seconds on,
            // the mallet's leading edge is still held short of it.
            Plugin.MouseMove(550, 100);
            Game.Run(5);
            Assert.InRange(game.PlayerMallet.Position.X + game.PlayerMallet.Radius, 50, 58.1f);
        }

        [Fact]
        public void AStruckPuckBouncesOffTheWallsAndQueuesTheHitSound()
        {
            GameModel game = Game.StartPlay();

            // Heading up at 60 a second from y 39, the puck would reach y −21 in one second with
            // no wall. A downward velocity and a y between 4 and 75 show that it came back off the
            // top.
            game.PuckModel.Body.LinearVelocity = new Vector2(0, -60);
            Game.Run(1);

            Assert.True(game.PuckModel.Body.LinearVelocity.Y > 0);
            Assert.InRange(game.PuckModel.Body.Position.Y, 4, 75);
            Assert.True(Game.Count("sound plays /Content/puck_hit.mp3") > 0);
        }

        [Fact]
        public void TheComputersMalletStrikesANearPuckAndDefendsAFarOne()
        {
            GameModel game = Game.StartMatch();

            // A puck close in front of the computer's mallet, which starts at (105, 39), yields a
            // strike target. Moving the puck to x 30, in the player's half, sends the target back
            // to the mallet's start.
            game.PuckModel.Body.Position = new Vector2(90, 20);
            Game.Run(0.35);
            Assert.Equal(new Vector2(82.5f, 10.5f), game.AiModel.WorldPosition);

            game.PuckModel.Body.Position = new Vector2(30, 20);
            Game.Run(0.35);
            Assert.Equal(AiMalletModel.StartingPosition, game.AiModel.WorldPosition);
        }

        [Fact]
        public void APuckInAGoalScoresForTheOtherSide()
        {
            GameModel game = Game.StartPlay();

            // The computer's mallet is moved off the puck's line at y 39. Fired east at 80 a
            // second from x 60, the puck reaches x 120 in about 0.75 seconds, well inside the
            // 1.2-second run.
            game.AiMallet.Body.Position = new Vector2(105, 10);
            game.PuckModel.Body.LinearVelocity = new Vector2(80, 0);
            Game.Run(1.2);
            Assert.Equal(1, game.WestScore);
            Assert.Equal(0, game.EastScore);
            Assert.Equal("1", ((TextBlock)Plugin.Find("westScore")).Text);
            Assert.Equal(1, Game.Count("sound plays /Content/goal.mp3"));
            // After a goal the puck returns to the centre and a countdown of 3 runs, instead of
            // the opening 5.
            Assert.Equal(new Vector2(60, 39), game.PuckModel.Body.Position);
            Assert.Equal(3, game.TimerValue);
            Assert.False(game.IsMovable);

            // Three seconds let that countdown finish; then the player's mallet is moved aside and
            // the puck is sent west into the player's own goal, which scores for the computer.
            Game.Run(3);
            game.PlayerMallet.Body.Position = new Vector2(15, 10);
            game.PuckModel.Body.LinearVelocity = new Vector2(-80, 0);
            Game.Run(1.2);
            Assert.Equal(1, game.EastScore);
            Assert.Equal("1", ((TextBlock)Plugin.Find("eastScore")).Text);
        }

        [Fact]
        public void SevenGoalsWinThenTheMatchRestarts()
        {
            GameModel game = Game.StartPlay();

            // From 6, the next goal brings the player to 7 and ends the match. The timer at 5 then
            // counts down to a restart that clears the score and the message.
            game.WestScore = 6;
            game.AiMallet.Body.Position = new Vector2(105, 10);
            game.PuckModel.Body.LinearVelocity = new Vector2(80, 0);
            Game.Run(1.2);
            Assert.True(game.PlayerWon);
            Assert.Equal("You won!", ((TextBlock)Plugin.Find("GameOverMessage")).Text);
            Assert.Equal(5, game.TimerValue);

            Game.Run(5);
            Assert.False(game.PlayerWon);
            Assert.Null(Plugin.Find("GameOverMessage"));
            Assert.Equal(0, game.WestScore);
            Assert.Equal(5, game.TimerValue);
        }

        [Fact]
        public void TheOptionsMenuPausesPlayUntilCancelled()
        {
            GameModel game = Game.StartMatch();

            // True from Click does not prove the menu opened: RuleTests gets true from this button
            // while a transition makes it ignore the click.
            Assert.True(Plugin.Click("optionsButton"));
            Assert.Single(Game.Shown<OptionMenu>());
            Assert.True(game.Paused);
            // While paused the countdown holds at 5. After Cancel it resumes with play still
            // locked, so one more second brings it to 4.
            Game.Run(1);
            Assert.Equal(5, game.TimerValue);

            Assert.True(Plugin.Click("cancelButton"));
            Assert.Empty(Game.Shown<OptionMenu>());
            Assert.False(game.IsMovable);
            Game.Run(1);
            Assert.Equal(4, game.TimerValue);
        }

        [Fact]
        public void SavedOptionsSetSoundQualityAndFullScreen()
        {
            GameModel game = Game.StartMatch();
            Plugin.Click("optionsButton");
            // Sound is on when the menu first opens.
            Assert.True(Game.Shown<OptionMenu>().Single().SoundOn);

            Plugin.Click("rSoundOff");
            Plugin.Click("rQualityLow");
            Plugin.Click("rFullScreenOn");
            Plugin.Click("saveButton");

            Assert.Empty(Game.Shown<OptionMenu>());
            Assert.False(game.SoundController.Enabled);
            // Low quality caps the frame rate at 25 and hides the card; the quality theory in
            // RuleTests covers every choice.
            Assert.Equal(25, Application.Current.Host.Settings.MaxFrameRate);
            Assert.Empty(Game.Shown<RootbeerCard>());
            Assert.True(Application.Current.Host.Content.IsFullScreen);
            // A sound queued after saving shows that the switch took effect in the controller
            // itself, not only in the menu.
            game.SoundController.QueueSound(SoundLibrary.Goal);
            Assert.Equal(0, Game.Count("sound plays"));
        }

        [Fact]
        public void FullScreenScalesTheViewByTheSmallerRatioFromTheTopLeft()
        {
            Game.StartMatch();

            Application.Current.Host.Content.IsFullScreen = true;
            // The eastScore place doubles from (520, 400) to (1040, 800), measured from the top
            // left, so the smaller of the two screen ratios comes to 2 here. Leaving full screen
            // restores it.
            Assert.Equal(new Point(1040, 800), Plugin.Place(Plugin.Find("eastScore")));

            Application.Current.Host.Content.IsFullScreen = false;
            Assert.Equal(new Point(520, 400), Plugin.Place(Plugin.Find("eastScore")));
        }

        [Fact]
        public void EachSoundPlaysOnItsOwnElementUntilItEndsOrFails()
        {
            GameModel game = Game.StartMatch();
            Canvas canvas = (Canvas)Plugin.Find("LayoutRoot");

            // Each queued sound gets its own MediaElement on LayoutRoot at once. Within 0.05
            // seconds both are gone: one after playing and one after failing to open the missing
            // file.
            game.SoundController.QueueSound(SoundLibrary.Goal);
            game.SoundController.QueueSound(new Uri("/Content/missing.mp3", UriKind.Relative));
            Assert.Equal(2, canvas.Children.OfType<MediaElement>().Count());

            Game.Run(0.05);
            Assert.Empty(canvas.Children.OfType<MediaElement>());
            Assert.Equal(1, Game.Count("sound plays /Content/goal.mp3"));
            Assert.Equal(1, Game.Count("sound fails /Content/missing.mp3"));
        }

        [Fact]
        public void AnUnhandledErrorIsReportedToThePageEscaped()
        {
            Game.Start();

            // The message holds double quotes, a CR LF pair and a backslash. The page script shows
            // them as single quotes, a \n escape and a doubled backslash, so a "b" CRLF c\d
            // becomes a 'b'\nc\\d inside the JavaScript string.
            Deployment.Current.Dispatcher.BeginInvoke(() => { throw new InvalidOperationException("a \"b\"\r\nc\\d"); });
            Game.Run(0.1);

            string script = Game.Reports.Single(r => r.StartsWith("page script: "));
            Assert.StartsWith("page script: throw new Error(\"Unhandled Error in Silverlight 2 Application a 'b'\\nc\\\\d", script);
        }

        [Fact]
        public void TheAdBlockIsInsertedBeforeThePluginOnce()
        {
            Game.Start();
            Game.Run(0.1);

            // Single demands exactly one page insertion: the ad div placed before the plug-in's
            // object element.
            string inserted = Game.Reports.Single(r => r.StartsWith("page: "));
            Assert.StartsWith("page: <div id=\"RBAd\">", inserted);
            Assert.EndsWith("before <object id=\"silverlightControl\">", inserted);
        }

        [Fact]
        public void ACircleBouncesOffAnInitializedCollisionBorder()
        {
            // A ball with restitution 1 starts at (20, 15), the point given to the border, moving
            // at 20 a second. Unblocked, it would reach x 40 in the one-second step, so a negative
            // x velocity and an x between 3 and 37 show that it struck a side and came back.
            PhysicsSimulator simulator = new PhysicsSimulator();
            CollisionBorder border = new CollisionBorder(40, 30, 2, new Vector2(20, 15));
            border.Initialize(simulator);
            Body ball = BodyFactory.Instance.CreateCircleBody(simulator, 1, 1);
            GeomFactory.Instance.CreateCircleGeom(simulator, ball, 1, 16, 0).RestitutionCoefficient = 1;
            ball.Position = new Vector2(20, 15);
            ball.LinearVelocity = new Vector2(20, 0);

            simulator.Update(1);

            Assert.Equal(4, border.Geom.Length);
            Assert.True(ball.LinearVelocity.X < 0);
            Assert.InRange(ball.Position.X, 3, 37);
        }
    }
}
