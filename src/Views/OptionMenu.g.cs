#pragma warning disable 1591

namespace VelreVio.AirHockey.Views {
    using System;
    using System.Windows;
    using System.Windows.Media.Animation;
    using System.Windows.Ink;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    
    
    public partial class OptionMenu : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.Controls.RadioButton rQualityHigh;
        
        internal System.Windows.Controls.RadioButton rQualityMedium;
        
        internal System.Windows.Controls.RadioButton rQualityLow;
        
        internal System.Windows.Controls.RadioButton rQualityVeryLow;
        
        public System.Windows.Controls.RadioButton rSoundOn;
        
        internal System.Windows.Controls.RadioButton rSoundOff;
        
        internal System.Windows.Controls.RadioButton rFullScreenOn;
        
        internal System.Windows.Controls.RadioButton rFullScreenOff;
        
        internal System.Windows.Controls.Button saveButton;
        
        internal System.Windows.Controls.Button cancelButton;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/VelreVio.AirHockey;component/Views/OptionMenu.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.rQualityHigh = ((System.Windows.Controls.RadioButton)(this.FindName("rQualityHigh")));
            this.rQualityMedium = ((System.Windows.Controls.RadioButton)(this.FindName("rQualityMedium")));
            this.rQualityLow = ((System.Windows.Controls.RadioButton)(this.FindName("rQualityLow")));
            this.rQualityVeryLow = ((System.Windows.Controls.RadioButton)(this.FindName("rQualityVeryLow")));
            this.rSoundOn = ((System.Windows.Controls.RadioButton)(this.FindName("rSoundOn")));
            this.rSoundOff = ((System.Windows.Controls.RadioButton)(this.FindName("rSoundOff")));
            this.rFullScreenOn = ((System.Windows.Controls.RadioButton)(this.FindName("rFullScreenOn")));
            this.rFullScreenOff = ((System.Windows.Controls.RadioButton)(this.FindName("rFullScreenOff")));
            this.saveButton = ((System.Windows.Controls.Button)(this.FindName("saveButton")));
            this.cancelButton = ((System.Windows.Controls.Button)(this.FindName("cancelButton")));
        }
    }
}

#pragma warning restore 1591
