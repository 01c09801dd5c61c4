/*
 * Title control that starts its TimedStoryboard and passes left clicks on its root canvas to
 * ScreenClicked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using VelreVio.AirHockey.Controllers;

namespace VelreVio.AirHockey.Views{
public partial class TitleScreen : UserControl{
	/// <summary>
	/// A plain delegate field, not an event, so outside code can replace or invoke it; null means
	/// no listener.
	/// </summary>
	public EventHandler ScreenClicked;
	
	public TitleScreen(){
		this.InitializeComponent();
		this.TimedStoryboard.Begin();
		this.RootCanvas.MouseLeftButtonDown += this.RootCanvas_MouseLeftButtonDown;
	}
	
	private void RootCanvas_MouseLeftButtonDown( object sender, MouseButtonEventArgs e ){
		if( ScreenClicked!=null ){
			ScreenClicked( sender, e );
		}
	}
}
} // End namespace VelreVio.AirHockey.Views
