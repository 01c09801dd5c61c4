#pragma warning disable 1591

namespace VelreVio.AirHockey.Views {
    using System;
    using System.Windows;
    using System.Windows.Media.Animation;
    using System.Windows.Ink;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    
    
    public partial class GameView : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Canvas LayoutRoot;
        
        internal System.Windows.Controls.Canvas gameArea;
        
        internal System.Windows.Controls.TextBlock timer;
        
        internal System.Windows.Controls.TextBlock GameOverMessage;
        
        internal VelreVio.AirHockey.Content.RootbeerCard RootbeerCard;
        
        internal System.Windows.Controls.Canvas scoreBoard;
        
        internal System.Windows.Controls.TextBlock eastScore;
        
        internal System.Windows.Controls.TextBlock westScore;
        
        internal System.Windows.Controls.Button optionsButton;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/VelreVio.AirHockey;component/Views/GameView.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Canvas)(this.FindName("LayoutRoot")));
            this.gameArea = ((System.Windows.Controls.Canvas)(this.FindName("gameArea")));
            this.timer = ((System.Windows.Controls.TextBlock)(this.FindName("timer")));
            this.GameOverMessage = ((System.Windows.Controls.TextBlock)(this.FindName("GameOverMessage")));
            this.RootbeerCard = ((VelreVio.AirHockey.Content.RootbeerCard)(this.FindName("RootbeerCard")));
            this.scoreBoard = ((System.Windows.Controls.Canvas)(this.FindName("scoreBoard")));
            this.eastScore = ((System.Windows.Controls.TextBlock)(this.FindName("eastScore")));
            this.westScore = ((System.Windows.Controls.TextBlock)(this.FindName("westScore")));
            this.optionsButton = ((System.Windows.Controls.Button)(this.FindName("optionsButton")));
        }
    }
}

#pragma warning restore 1591
