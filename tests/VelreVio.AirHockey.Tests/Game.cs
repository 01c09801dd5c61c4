using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using VelreVio.AirHockey.Models;
using VelreVio.AirHockey.Views;
using Xunit;

// The game keeps static state (Application.Current, ViewController, ConvertUnits).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelreVio.AirHockey.Tests
{
    /// <summary>
    /// Starts the game as the start program does, in a 600 by 430 plug-in with a 1200 by 1000
    /// screen, and keeps what the plug-in reports.
    /// </summary>
    public static class Game
    {
        public static readonly List<string> Reports = new List<string>();

        static Game()
        {
            Plugin.Report += Reports.Add;
        }

        public static void Start(bool htmlBridge = true, string pluginId = "silverlightControl")
        {
            Reports.Clear();
            Plugin.Start(typeof(App), new Size(600, 430), new Size(1200, 1000), htmlBridge, pluginId);
        }

        public static void Run(double seconds)
        {
            Plugin.Run(TimeSpan.FromSeconds(seconds));
        }

        /// <summary>
        /// From the start to the game view, once its fade is over: the countdown has begun.
        /// </summary>
        public static GameModel StartMatch()
        {
            Start();
            Run(0.6);
            Plugin.MouseLeftButtonDown(300, 200);
            Run(0.6);
            return Shown<GameView>().Single().GameModel;
        }

        /// <summary>
        /// A match whose opening countdown is over, so the pieces move.
        /// </summary>
        public static GameModel StartPlay()
        {
            GameModel game = StartMatch();
            Run(4.6);
            Assert.True(game.IsMovable);
            return game;
        }

        public static IEnumerable<T> Shown<T>() where T : UIElement
        {
            return Plugin.Shown().OfType<T>();
        }

        public static int Count(string report)
        {
            return Reports.Count(r => r.Contains(report));
        }
    }
}
