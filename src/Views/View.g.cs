#pragma warning disable 1591

namespace VelreVio.AirHockey.Views {
    using System;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Ink;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    
    
    public partial class View : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Canvas RootCanvas;
        
        internal System.Windows.Media.ScaleTransform LayoutScaleTransform;
        
        internal System.Windows.Media.LinearGradientBrush TranGradientBrush;
        
        internal System.Windows.Media.GradientStop BlackStop;
        
        internal System.Windows.Media.GradientStop TransparentStop;
        
        internal System.Windows.Media.Animation.Storyboard TransTimeline;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/VelreVio.AirHockey;component/Views/View.xaml", System.UriKind.Relative));
            this.RootCanvas = ((System.Windows.Controls.Canvas)(this.FindName("RootCanvas")));
            this.LayoutScaleTransform = ((System.Windows.Media.ScaleTransform)(this.FindName("LayoutScaleTransform")));
            this.TranGradientBrush = ((System.Windows.Media.LinearGradientBrush)(this.FindName("TranGradientBrush")));
            this.BlackStop = ((System.Windows.Media.GradientStop)(this.FindName("BlackStop")));
            this.TransparentStop = ((System.Windows.Media.GradientStop)(this.FindName("TransparentStop")));
            this.TransTimeline = ((System.Windows.Media.Animation.Storyboard)(this.FindName("TransTimeline")));
        }
    }
}

#pragma warning restore 1591
