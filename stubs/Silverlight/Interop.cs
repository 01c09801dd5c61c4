// Stands in for the Silverlight plug-in runtime (no renderer): the host's settings and content
// area, and the plug-in's side towards its host: start an application, run it for a while, hand
// it the user's mouse and clicks, show its tree, and tell the host what the plug-in does.
using System;
using System.Collections.Generic;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        internal SilverlightHost()
        {
        }

        public Content Content { get; } = new Content();

        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public int MaxFrameRate { get; set; } = 60;
    }

    public class Content
    {
        private bool _isFullScreen;

        internal Size Plugin, Screen;

        internal Content()
        {
        }

        /// <summary>
        /// A change raises FullScreenChanged.
        /// </summary>
        public bool IsFullScreen
        {
            get { return _isFullScreen; }
            set
            {
                if (_isFullScreen == value)
                    return;
                _isFullScreen = value;
                if (FullScreenChanged != null)
                    FullScreenChanged(this, EventArgs.Empty);
            }
        }

        public double ActualWidth
        {
            get { return (IsFullScreen ? Screen : Plugin).Width; }
        }

        public double ActualHeight
        {
            get { return (IsFullScreen ? Screen : Plugin).Height; }
        }

        public event EventHandler FullScreenChanged;
    }

    /// <summary>
    /// What the host (the browser page and the plug-in around the application) does.
    /// </summary>
    public static class Plugin
    {
        /// <summary>
        /// Each sound that plays or fails, each element inserted into the page and each script
        /// sent to it.
        /// </summary>
        public static event Action<string> Report;

        internal static void Tell(string message)
        {
            if (Report != null)
                Report(message);
        }

        /// <summary>
        /// Creates the application in a plug-in of the given size, in a page with the given HTML
        /// bridge and plug-in element id, and raises its Startup. Time starts anew.
        /// </summary>
        public static Application Start(Type applicationType, Size plugin, Size screen, bool htmlBridge, string pluginId)
        {
            Deployment.Current = new Deployment();
            HtmlPage.Open(htmlBridge, pluginId);
            Application application = null;
            Dispatcher.Invoke(() =>
            {
                application = (Application)Activator.CreateInstance(applicationType);
                application.Host.Content.Plugin = plugin;
                application.Host.Content.Screen = screen;
                CompositionTarget.Start(Deployment.Current.Dispatcher);
                application.OnStartup();
            });
            return application;
        }

        /// <summary>
        /// Runs the application in real time for the duration.
        /// </summary>
        public static void Run(TimeSpan duration)
        {
            Deployment.Current.Dispatcher.Run(duration);
        }

        public static void Stop()
        {
            Dispatcher.Invoke(Application.Current.OnExit);
        }

        /// <summary>
        /// Moves the mouse to a point in plug-in pixels: the topmost shown element there and
        /// those above it get MouseMove.
        /// </summary>
        public static void MouseMove(double x, double y)
        {
            Point point = new Point(x, y);
            ForElementsAt(point, element => element.OnMouseMove(new MouseEventArgs(point)));
        }

        /// <summary>
        /// Presses the left button at a point in plug-in pixels.
        /// </summary>
        public static void MouseLeftButtonDown(double x, double y)
        {
            Point point = new Point(x, y);
            ForElementsAt(point, element => element.OnMouseLeftButtonDown(new MouseButtonEventArgs(point)));
        }

        private static void ForElementsAt(Point point, Action<UIElement> raise)
        {
            Dispatcher.Invoke(() =>
            {
                UIElement hit = Application.Current.RootVisual.HitTest(point, new Size(Application.Current.Host.Content.ActualWidth, Application.Current.Host.Content.ActualHeight));
                for (UIElement element = hit; element != null; element = element.VisualParent)
                    raise(element);
            });
        }

        /// <summary>
        /// Clicks the shown Button or RadioButton of that x:Name; false when none is shown.
        /// </summary>
        public static bool Click(string name)
        {
            ButtonBase button = Find(name) as ButtonBase;
            if (button == null)
                return false;
            Dispatcher.Invoke(button.OnClick);
            return true;
        }

        /// <summary>
        /// The visible elements of the shown tree, each before its children.
        /// </summary>
        public static IEnumerable<UIElement> Shown()
        {
            return Application.Current.RootVisual.Descendants(true);
        }

        public static FrameworkElement Find(string name)
        {
            foreach (UIElement element in Shown())
            {
                FrameworkElement found = element as FrameworkElement;
                if (found != null && found.Name == name)
                    return found;
            }
            return null;
        }

        public static IEnumerable<UIElement> ChildrenOf(UIElement element)
        {
            return element.VisualChildren;
        }

        /// <summary>
        /// The element's top left corner in plug-in pixels.
        /// </summary>
        public static Point Place(UIElement element)
        {
            return element.ToRoot(new Point(0, 0));
        }
    }
}
