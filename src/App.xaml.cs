/*
 * Starts the game with a 600 by 430 screen and a root View that becomes the page's visual root. It
 * rescales that view whenever full-screen mode changes. When no debugger is attached, it reports
 * unhandled exceptions to the hosting page as JavaScript errors.
 */
using System;
using System.Windows;
using VelreVio.AirHockey.Controllers;
using VelreVio.AirHockey.Views;

namespace VelreVio.AirHockey{
public partial class App : Application{
	
	public App() {
		this.Startup += this.Application_Startup;
		this.Exit += this.Application_Exit;
		this.UnhandledException += this.Application_UnhandledException;
		InitializeComponent();
	}
	
	/// <summary>
	/// ScreenWidth and ScreenHeight are set before the View is built, and CurrentView before
	/// RootVisual, because these later steps and the full-screen handler read them.
	/// </summary>
	private void Application_Startup( object sender,StartupEventArgs e ){
		ViewController.ScreenWidth=600;
		ViewController.ScreenHeight=430;
		View view=new View(ViewController.ScreenWidth, ViewController.ScreenHeight);
		ViewController.CurrentView=view;
		this.RootVisual=ViewController.CurrentView;
		this.Host.Content.FullScreenChanged += new EventHandler( Content_FullScreenChanged );
	}
	
	private void RootCanvas_MouseLeftButtonDown( object sender, System.Windows.Input.MouseButtonEventArgs e ){
		
	}
	
	private void Content_FullScreenChanged( object sender, EventArgs e ){
		if( this.Host.Content.IsFullScreen ){
			// Taking the smaller ratio keeps the aspect ratio and fits the whole view on screen; a
			// 1280 by 800 screen gives min(1280/600, 800/430) = min(2.13, 1.86) = 1.86.
			double scale=Math.Min(this.Host.Content.ActualWidth / ViewController.CurrentView.Width, this.Host.Content.ActualHeight / ViewController.CurrentView.Height);
			ViewController.CurrentView.LayoutScaleTransform.ScaleX=scale;
			ViewController.CurrentView.LayoutScaleTransform.ScaleY=scale;
			ViewController.CurrentView.LayoutScaleTransform.CenterX=0;
			ViewController.CurrentView.LayoutScaleTransform.CenterY=0;
		} else {
			ViewController.CurrentView.LayoutScaleTransform.ScaleX=1;
			ViewController.CurrentView.LayoutScaleTransform.ScaleY=1;
		}
	}

	private void Application_Exit( object sender, EventArgs e ){

	}

	private void Application_UnhandledException( object sender, ApplicationUnhandledExceptionEventArgs e ){
		if( !System.Diagnostics.Debugger.IsAttached ){
			e.Handled=true;
			Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
		}
	}
	
	private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e){
		try{
			string errorMsg=e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
			// Backslashes are doubled first so the \n escapes added later are not doubled too.
			// \r\n is replaced before a lone \n or \r, so a Windows line break becomes one escape.
			// Quotes become apostrophes so the text fits inside the double-quoted JavaScript
			// string below.
			errorMsg=errorMsg.Replace("\\", "\\\\").Replace('"', '\'').Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");
			System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight 2 Application " + errorMsg + "\");");
		}catch (Exception){
		
		}
	}
}
} // End namespace VelreVio.AirHockey
