/*
 * Static holder of the screen size and the current View. Navigate, ShowModal and HideModal forward
 * to that view and do nothing while CurrentView is null, so calls made before startup assigns it
 * are silently dropped.
 */
using System.Windows;
using VelreVio.AirHockey.Views;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace VelreVio.AirHockey.Controllers{
public static class ViewController{
	public static double ScreenWidth{get;set;}
	public static double ScreenHeight{get;set;}
	public static View CurrentView{get;set;}
	
	public static void Navigate(UserControl page, bool showTransitionEffect){
		if(CurrentView!=null){
			CurrentView.Navigate(page, showTransitionEffect);
		}
	}
	
	public static void ShowModal(UserControl modal){
		if(CurrentView!=null){
			CurrentView.ShowModal(modal);
		}
	}
	
	public static void HideModal(UserControl modal){
		if (CurrentView != null) {
			CurrentView.HideModal(modal);
		}
	}
}
} // End namespace VelreVio.AirHockey.Controllers
