/*
 * Code-behind for a XAML user control whose constructor only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using VelreVio.AirHockey.Controllers;

namespace VelreVio.AirHockey.Content{
public partial class RootbeerCard : UserControl{
	public RootbeerCard(){
		InitializeComponent();
	}
}
} // End namespace VelreVio.AirHockey.Content
