// Stands in for the Silverlight plug-in runtime (no renderer): panels, controls, text, buttons
// and the media element, which plays nothing but finds its file and reports it to the host.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class UIElementCollection : Collection<UIElement>
    {
        private readonly UIElement _owner;

        internal UIElementCollection(UIElement owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, UIElement item)
        {
            base.InsertItem(index, item);
            item.SetParent(_owner);
        }

        protected override void RemoveItem(int index)
        {
            this[index].SetParent(null);
            base.RemoveItem(index);
        }
    }

    [ContentProperty("Children")]
    public class Panel : FrameworkElement
    {
        public Panel()
        {
            Children = new UIElementCollection(this);
        }

        public UIElementCollection Children { get; private set; }

        public Brush Background { get; set; }

        internal override IEnumerable<UIElement> VisualChildren
        {
            get { return Children; }
        }
    }

    public class Canvas : Panel
    {
        public static double GetLeft(UIElement element)
        {
            return element.Left;
        }

        public static void SetLeft(UIElement element, double length)
        {
            element.Left = length;
        }

        public static double GetTop(UIElement element)
        {
            return element.Top;
        }

        public static void SetTop(UIElement element, double length)
        {
            element.Top = length;
        }
    }

    /// <summary>
    /// Unlike Silverlight's Grid, this one lays out nothing and has no rows or columns. Grid.Row
    /// and similar attributes find no setter, so the loader skips them.
    /// </summary>
    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class Control : FrameworkElement
    {
        public bool IsEnabled { get; set; } = true;
    }

    [ContentProperty("Content")]
    public class ContentControl : Control
    {
        private object _content;

        /// <summary>
        /// An element becomes a child in the tree; anything else is shown as text.
        /// </summary>
        public object Content
        {
            get { return _content; }
            set
            {
                UIElement old = _content as UIElement;
                if (old != null)
                    old.SetParent(null);
                _content = value;
                UIElement element = value as UIElement;
                if (element != null)
                    element.SetParent(this);
            }
        }

        internal override IEnumerable<UIElement> VisualChildren
        {
            get
            {
                UIElement element = _content as UIElement;
                return element == null ? Array.Empty<UIElement>() : new[] { element };
            }
        }
    }

    public class UserControl : ContentControl
    {
    }

    public class Button : ButtonBase
    {
    }

    public class RadioButton : ToggleButton
    {
        public string GroupName { get; set; }

        /// <summary>
        /// A check clears the other buttons of the same group in the same tree.
        /// </summary>
        internal override void OnChecked()
        {
            // Silverlight groups buttons that have no GroupName by their shared parent. Here,
            // every button anywhere in the tree whose GroupName is also null gets cleared.
            foreach (UIElement element in TreeRoot.Descendants(false))
            {
                RadioButton other = element as RadioButton;
                if (other != null && other != this && other.GroupName == GroupName)
                    other.IsChecked = false;
            }
        }

        internal override void OnClick()
        {
            IsChecked = true;
            RaiseClick();
        }
    }

    public class MediaElement : FrameworkElement
    {
        /// <summary>
        /// Setting Source starts nothing, even with AutoPlay true, and only Play reports a sound.
        /// Silverlight would open the media and, with AutoPlay, play it.
        /// </summary>
        public Uri Source { get; set; }

        public bool AutoPlay { get; set; } = true;

        public double Volume { get; set; } = 0.5;

        public event RoutedEventHandler MediaEnded;

        public event EventHandler<ExceptionRoutedEventArgs> MediaFailed;

        /// <summary>
        /// Looks for the Source among the content files beside the application's assembly.
        /// Nothing is decoded: a file that is there has played by the dispatcher's next turn,
        /// and a missing one fails then.
        /// </summary>
        public void Play()
        {
            string folder = Path.GetDirectoryName(Application.Current.GetType().Assembly.Location);
            string path = Path.Combine(folder, Source.OriginalString.TrimStart('/'));
            bool found = File.Exists(path);
            Plugin.Tell((found ? "sound plays " : "sound fails ") + Source.OriginalString);
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                if (found && MediaEnded != null)
                    MediaEnded(this, new RoutedEventArgs());
                if (!found && MediaFailed != null)
                    MediaFailed(this, new ExceptionRoutedEventArgs { ErrorException = new FileNotFoundException(path) });
            });
        }
    }
}

namespace System.Windows.Controls.Primitives
{
    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;

        internal virtual void OnClick()
        {
            RaiseClick();
        }

        internal void RaiseClick()
        {
            if (Click != null)
                Click(this, new RoutedEventArgs());
        }
    }

    /// <summary>
    /// Unlike Silverlight's ToggleButton, a click does not toggle IsChecked here, and there are no
    /// Checked or Unchecked events.
    /// </summary>
    public class ToggleButton : ButtonBase
    {
        private bool? _isChecked = false;

        public bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                if (value == true)
                    OnChecked();
            }
        }

        internal virtual void OnChecked()
        {
        }
    }
}
