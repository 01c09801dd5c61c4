/*
 * Acts as the root container: it clips its canvas to the screen size, creates and initializes the
 * game controller once loaded, and swaps pages on RootCanvas. Navigate either replaces every child
 * at once or adds the new page on top under a gradient opacity mask and plays a storyboard. When
 * the storyboard completes, the masks are cleared, and every child but the newest is disabled and
 * removed. InTransition is true during that interval.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using VelreVio.AirHockey.Controllers;
using VelreVio.AirHockey.Misc;

namespace VelreVio.AirHockey.Views
{
    public partial class View : UserControl
    {
        private GameController _gameController;
        public bool InTransition;

        public View(double width, double height)
        {
            InitializeComponent();
            Width = width;
            Height = height;
            Loaded += Page_Loaded;
        }

        void Page_Loaded(object sender, RoutedEventArgs e)
        {
            TransTimeline.Completed += TransTimeline_Completed;
            var geom = new RectangleGeometry();
            geom.Rect = new Rect(
                0,
                0,
                ViewController.ScreenWidth,
                ViewController.ScreenHeight);
            RootCanvas.Clip = geom;
            _gameController = new GameController(this);
            _gameController.Initialize();
        }

        void TransTimeline_Completed(object sender, EventArgs e)
        {
            for (var index = 0; index < RootCanvas.Children.Count; index++)
            {
                var child = RootCanvas.Children[index];
                child.OpacityMask = null;
            }
            TransTimeline.Stop();
            // Children are removed from index 0 while more than one remains, so only the
            // last-added child survives.
            while (RootCanvas.Children.Count > 1)
            {
                var child = RootCanvas.Children[0] as UserControl;
                child.IsEnabled = false;
                RootCanvas.Children.RemoveAt(0);
            }
            InTransition = false;
        }

        /// <summary>
        /// With a transition, the page is added last so it draws on top, and it gets the gradient
        /// mask only when another child is already present.
        /// </summary>
        public void Navigate(UserControl page, bool showTransitionEffect)
        {
            if (showTransitionEffect)
            {
                InTransition = true;
                RootCanvas.Children.Add(page);
                TransTimeline.Stop();
                for (var index = 0; index < RootCanvas.Children.Count; index++)
                {
                    var child = RootCanvas.Children[index];
                    if (RootCanvas.Children.Count > 1 && child != page)
                    {
                        page.OpacityMask = TranGradientBrush;
                    }
                }
                TransTimeline.Begin();
            }
            else
            {
                foreach (var child in RootCanvas.Children.ToList())
                {
                    RootCanvas.Children.Remove(child);
                }
                RootCanvas.Children.Add(page);
            }
        }

        /// <summary>
        /// Adding is skipped if the control is already a child, and HideModal likewise ignores a
        /// control that is absent.
        /// </summary>
        public void ShowModal(UserControl modal)
        {
            if (!RootCanvas.Children.Contains(modal))
            {
                RootCanvas.Children.Add(modal);
            }
        }

        public void HideModal(UserControl modal)
        {
            if (RootCanvas.Children.Contains(modal))
            {
                RootCanvas.Children.Remove(modal);
            }
        }
    }
}
