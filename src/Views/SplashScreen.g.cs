#pragma warning disable 1591

namespace VelreVio.AirHockey.Views {
    using System;
    using System.Windows;
    using System.Windows.Media.Animation;
    using System.Windows.Ink;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    
    
    public partial class SplashScreen : System.Windows.Controls.UserControl {
        
        internal System.Windows.Media.Animation.Storyboard TimedStoryboard;
        
        internal System.Windows.Controls.Canvas RootCanvas;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/VelreVio.AirHockey;component/Views/SplashScreen.xaml", System.UriKind.Relative));
            this.TimedStoryboard = ((System.Windows.Media.Animation.Storyboard)(this.FindName("TimedStoryboard")));
            this.RootCanvas = ((System.Windows.Controls.Canvas)(this.FindName("RootCanvas")));
        }
    }
}

#pragma warning restore 1591
