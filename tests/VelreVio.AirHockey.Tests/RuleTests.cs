/*
 * Checks the rules beneath the jobs, in isolation where it can. The computer's posture choice and
 * the barriers run on a bare PhysicsSimulator with only the models they need. The wall rule, the
 * losing seventh goal, the quality choices, the transition guard and the error and ad paths go
 * through the Game and Plugin helpers. The posture rows all share a mallet at (95, 39), a goal at
 * (120, 39.5) and a table width of 120.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Mathematics;
using VelreVio.AirHockey.Content;
using VelreVio.AirHockey.Controllers;
using VelreVio.AirHockey.Models;
using VelreVio.AirHockey.Views;
using Xunit;

namespace VelreVio.AirHockey.Tests
{
    /// <summary>
    /// The rules, branches and error paths that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        [Theory]
        [InlineData(40, 20, 0, 0, 105, 39)]        // puck on the player's side: defense
        [InlineData(48, 20, 0, 0, 105, 39)]        // at 40% of the width, still defense
        [InlineData(116, 20, 0, 0, 105, 39)]       // puck behind the mallet by its goal: defense
        [InlineData(90, 20, 0, 0, 87.5, 10.5)]     // slow puck in front, within reach: strike
        [InlineData(78, 20, 1, 10, 69.5, 10.5)]    // puck moving mostly across, within reach: strike
        [InlineData(70, 20, 5, 1, 82.5, 24.875)]   // anything else: block, between goal and puck
        [InlineData(74, 20, 0, 0, 85.5, 24.875)]   // slow puck 21 away, out of reach: block
        [InlineData(114, 20, 0, 0, 115.5, 24.875)] // behind the mallet at 95% of the width: block
        public void TheComputerPicksItsPostureFromThePuck(float puckX, float puckY, float velocityX, float velocityY, float targetX, float targetY)
        {
            PhysicsSimulator simulator = new PhysicsSimulator();
            PuckModel puck = new PuckModel();
            puck.Initialize(simulator);
            puck.Body.Position = new Vector2(puckX, puckY);
            puck.Body.LinearVelocity = new Vector2(velocityX, velocityY);
            AiModel ai = new AiModel(simulator);
            Vector2 mallet = new Vector2(95, 39), goal = new Vector2(120, 39.5f);

            // Against width 120, the 40% row puts the puck at 48 and the 95% row at 114. Every
            // block row ends a quarter of the way from the puck to the goal: for the puck at (70,
            // 20) that is 70 + 0.25 × 50 = 82.5 and 20 + 0.25 × 19.5 = 24.875.
            ai.CalculatePosture(puck.Geom, mallet, goal, 120);
            ai.CalculateTargetPosition(puck.Geom, mallet, goal);

            // The precision of 3 compares to three decimal places, enough for float results such
            // as 24.875.
            Assert.Equal(targetX, ai.WorldPosition.X, 3);
            Assert.Equal(targetY, ai.WorldPosition.Y, 3);
        }

        [Fact]
        public void ThePuckPassesTheBarriersIntoTheGoalWhileTheMalletsStopAtThem()
        {
            PhysicsSimulator simulator = new PhysicsSimulator();
            BarrierModel.InitilizeModels(simulator);
            GoalModel goal = new GoalModel();
            goal.Initialize(simulator, false);
            PuckModel puck = new PuckModel();
            puck.Initialize(simulator);
            MalletModel atMiddle = new MalletModel(), atEnd = new MalletModel();
            atMiddle.Initialize(simulator);
            atEnd.Initialize(simulator);
            List<Geom> inGoal = new List<Geom>();
            // Records the other geom of each goal contact, whichever argument the goal arrives as,
            // and returns true so that the contact goes ahead.
            goal.Geom.OnCollision += (geom1, geom2, contacts) => { inGoal.Add(geom1 == goal.Geom ? geom2 : geom1); return true; };

            // Only the puck moves, west at 100 a second from x 70, so in the one-second step it
            // passes x 60 and reaches the goal set up with false. The mallets are left still
            // beside the middle and end barriers, and the ranges check that neither ends beyond
            // its barrier.
            puck.Body.Position = new Vector2(70, 25);
            puck.Body.LinearVelocity = new Vector2(-100, 0);
            atMiddle.Body.Position = new Vector2(56, 60);
            atEnd.Body.Position = new Vector2(3, 45);
            simulator.Update(1);

            Assert.Contains(puck.Geom, inGoal);
            Assert.InRange(atMiddle.Body.Position.X + atMiddle.Radius, 50, 58.1f);
            Assert.InRange(atEnd.Body.Position.X - atEnd.Radius, -0.1f, 10);
        }

        [Fact]
        public void AWallContactSendsAMalletOnTheWrongHalfBack()
        {
            GameModel game = Game.StartMatch();
            // IsMovable is set directly, so play is live without waiting out the countdown.
            game.IsMovable = true;

            // Each mallet sits at y 4.9 by the top wall, in the other side's half. The later
            // ranges centre on 49.9 and 70.1, each 10.1 from the middle at x 60, with 0.5 to spare
            // either way.
            game.PlayerMallet.Body.Position = new Vector2(80, 4.9f);
            game.AiMallet.Body.Position = new Vector2(40, 4.9f);
            Game.Run(0.02);

            // Each goes to two radii and 0.1 from the middle, then its spring takes over.
            Assert.InRange(game.PlayerMallet.Body.Position.X, 49.4f, 50.4f);
            Assert.InRange(game.AiMallet.Body.Position.X, 69.6f, 70.6f);
        }

        [Fact]
        public void TheComputersSeventhGoalLosesTheMatchWhereThePiecesStand()
        {
            GameModel game = Game.StartMatch();
            game.IsMovable = true;

            // With the computer at 6, the player's mallet off y 39 and the puck sent west at 80,
            // the seventh goal ends the match. The puck is left past x 0 instead of being reset,
            // and no goal.mp3 report appears.
            game.EastScore = 6;
            game.PlayerMallet.Body.Position = new Vector2(15, 10);
            game.PuckModel.Body.LinearVelocity = new Vector2(-80, 0);
            Game.Run(1.2);

            Assert.True(game.AiWon);
            Assert.Equal(7, game.EastScore);
            Assert.Equal("You lost.", ((TextBlock)Plugin.Find("GameOverMessage")).Text);
            Assert.True(game.PuckModel.Body.Position.X < 0);
            Assert.Equal(0, Game.Count("goal.mp3"));
        }

        [Theory]
        [InlineData("rQualityHigh", 60, true)]
        [InlineData("rQualityMedium", 30, true)]
        [InlineData("rQualityLow", 25, false)]
        [InlineData("rQualityVeryLow", 20, false)]
        public void QualitySetsTheFrameRateCapAndShowsTheCardOnlyAtHighAndMedium(string choice, int frameRate, bool cardShown)
        {
            Game.StartMatch();

            Plugin.Click("optionsButton");
            Plugin.Click(choice);
            Plugin.Click("saveButton");

            Assert.Equal(frameRate, Application.Current.Host.Settings.MaxFrameRate);
            Assert.Equal(cardShown, Game.Shown<RootbeerCard>().Any());
        }

        [Fact]
        public void TheOptionsButtonIsIgnoredDuringAScreenTransition()
        {
            // The 0.6 seconds let the splash fade finish. The press on the title then starts the
            // fade into the match, which is still running 0.1 seconds later when the options
            // button is clicked.
            Game.Start();
            Game.Run(0.6);
            Plugin.MouseLeftButtonDown(300, 200);
            Game.Run(0.1);

            Assert.True(ViewController.CurrentView.InTransition);
            // Click still reports true, so only the empty menu list shows that the press was
            // ignored.
            Assert.True(Plugin.Click("optionsButton"));
            Assert.Empty(Game.Shown<OptionMenu>());
        }

        [Theory]
        [InlineData(false, "silverlightControl")]
        [InlineData(true, "")]
        public void NoAdIsInsertedWithoutTheHtmlBridgeOrAPluginId(bool htmlBridge, string pluginId)
        {
            // The first argument turns the HTML bridge on or off and the second gives the plug-in
            // id. An empty id keeps the ad out just as a missing bridge does.
            Game.Start(htmlBridge, pluginId);
            Game.Run(0.1);

            Assert.DoesNotContain(Game.Reports, r => r.StartsWith("page: "));
        }

        [Fact]
        public void AnErrorThatCannotReachThePageIsStillHandled()
        {
            Game.Start(false);

            // With the bridge off, the error cannot be written to the page. The test passes only
            // if Game.Run returns and leaves no report of any kind.
            Deployment.Current.Dispatcher.BeginInvoke(() => { throw new InvalidOperationException("lost"); });
            Game.Run(0.1);

            Assert.Empty(Game.Reports);
        }
    }
}
