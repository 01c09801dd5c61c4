/*
 * Splash control that starts its TimedStoryboard right after loading the markup that defines it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace VelreVio.AirHockey.Views{
public partial class SplashScreen : UserControl{
	public SplashScreen(){
		InitializeComponent();
		this.TimedStoryboard.Begin();
	}
}
} // End namespace VelreVio.AirHockey.Views
