#pragma warning disable 1591

namespace VelreVio.AirHockey.Content {
    using System;
    using System.Windows;
    using System.Windows.Media.Animation;
    using System.Windows.Ink;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    
    
    public partial class RootbeerCard : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.Controls.Canvas TextBlock;
        
        internal System.Windows.Controls.Canvas TextBlock1;
        
        internal System.Windows.Controls.Canvas TextBlock2;
        
        internal System.Windows.Controls.Canvas TextBlock3;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/VelreVio.AirHockey;component/Content/RootbeerCard.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.TextBlock = ((System.Windows.Controls.Canvas)(this.FindName("TextBlock")));
            this.TextBlock1 = ((System.Windows.Controls.Canvas)(this.FindName("TextBlock1")));
            this.TextBlock2 = ((System.Windows.Controls.Canvas)(this.FindName("TextBlock2")));
            this.TextBlock3 = ((System.Windows.Controls.Canvas)(this.FindName("TextBlock3")));
        }
    }
}

#pragma warning restore 1591
