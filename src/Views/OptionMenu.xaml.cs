/*
 * Shows the option dialog and maps its radio buttons to a quality level, sound on or off, and full
 * screen on or off. SetValues fills in the buttons before display. The save and cancel buttons
 * only raise AttemptedSave or AttemptedCancel, leaving the caller to read the properties and apply
 * them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using VelreVio.AirHockey.Controllers;
using System.Windows.Browser;
using VelreVio.AirHockey.Models;
using VelreVio.AirHockey.Misc;
namespace VelreVio.AirHockey.Views
{
	public partial class OptionMenu : UserControl
	{
		private SoundController _soundController;
        private GameController _gameController;
        private GameModel _gameModel;
        
        /// <summary>
        /// AttemptedSave passes on the button's sender and routed args, while AttemptedCancel sends
        /// this control with empty args.
        /// </summary>
        public EventHandler<RoutedEventArgs> AttemptedSave;
		
		public EventHandler AttemptedCancel;
		
		public OptionMenu()
		{
			// Required to initialize variables
			InitializeComponent();
		}
		
		public GameQuality Quality
		{
			get
			{
                // Buttons are checked in the order High, Medium, Low. When none of them is
                // checked, including when only rQualityVeryLow is, the result is SuperLow.
                if (rQualityHigh.IsChecked == true)
                {
                    return GameQuality.High;
                }
                else if (rQualityMedium.IsChecked == true)
                {
                    return GameQuality.Medium;
                }
                else if (rQualityLow.IsChecked == true)
                {
                    return GameQuality.Low;
                }
                else
                {
                    return GameQuality.SuperLow;
                }
			}
			
			set
			{
                // Each button is checked only when it matches value, so a value outside the four
                // levels clears them all and the getter then reports SuperLow.
                rQualityHigh.IsChecked = (value == GameQuality.High);
                rQualityMedium.IsChecked = (value == GameQuality.Medium);
                rQualityLow.IsChecked = (value == GameQuality.Low);
                rQualityVeryLow.IsChecked = (value == GameQuality.SuperLow);
			}
		}
		
		public bool SoundOn
		{
			get
			{
				// IsChecked is a nullable bool, and an undetermined state reads as off.
				if(rSoundOn.IsChecked != null)
					return (bool)rSoundOn.IsChecked;
				
				return false;
			}
			
			set
			{
				rSoundOn.IsChecked = value;
				rSoundOff.IsChecked = !value;
			}
		}
		
		public bool FullScreenOn
		{
			get
			{
				if(rFullScreenOn.IsChecked != null)
					return (bool)rFullScreenOn.IsChecked;
				
				return false;
			}
			
			set
			{
				rFullScreenOn.IsChecked = value;
				rFullScreenOff.IsChecked = !value;
			}
		}
		
		public void SetValues(bool soundOn, bool fullScreenOn, GameQuality gameQuality)
		{
			SoundOn = soundOn;
			FullScreenOn = fullScreenOn;
			Quality = gameQuality;
		}

        /// <summary>
        /// Unlike the other overload, this one reads the current sound and quality settings from
        /// the controllers and keeps references to them and to the game model.
        /// </summary>
        public void SetValues(SoundController soundController, bool fullScreenOn, GameController gameController, GameModel gameModel)
        {
            SoundOn = soundController.Enabled;
            FullScreenOn = fullScreenOn;
            Quality = gameController.GameQuality;

            _soundController = soundController;
            _gameController = gameController;
            _gameModel = gameModel;
        }
		
		private void cancelButton_Click(object sender, RoutedEventArgs e)
		{
			// With no handler attached, a click does nothing.
			if(AttemptedCancel != null)
				AttemptedCancel(this, EventArgs.Empty);						
		}
		
		private void saveButton_Click(object sender, RoutedEventArgs e)
		{
			if(AttemptedSave != null)
				AttemptedSave(sender, e);
		}
	}
}
