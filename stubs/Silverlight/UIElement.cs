// Stands in for the Silverlight plug-in runtime (no renderer): elements, their place in the
// shown tree, hit testing and the events they raise.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows
{
    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public struct Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }

    public struct Rect
    {
        public Rect(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }
    }

    public struct Size
    {
        public Size(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; set; }

        public double Height { get; set; }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public class ExceptionRoutedEventArgs : RoutedEventArgs
    {
        public Exception ErrorException { get; internal set; }
    }

    public abstract class UIElement
    {
        /// <summary>
        /// Canvas.Left and Canvas.Top, the offset from the parent.
        /// </summary>
        internal double Left, Top;

        internal UIElement VisualParent;

        public Visibility Visibility { get; set; }

        public double Opacity { get; set; } = 1;

        public Brush OpacityMask { get; set; }

        public Geometry Clip { get; set; }

        public Transform RenderTransform { get; set; }

        public event MouseEventHandler MouseMove;

        public event MouseButtonEventHandler MouseLeftButtonDown;

        internal virtual IEnumerable<UIElement> VisualChildren
        {
            get { return Array.Empty<UIElement>(); }
        }

        /// <summary>
        /// The root of the tree that holds this element.
        /// </summary>
        internal UIElement TreeRoot
        {
            get { return VisualParent == null ? this : VisualParent.TreeRoot; }
        }

        internal bool IsShown
        {
            get { return Application.Current != null && TreeRoot == Application.Current.RootVisual; }
        }

        /// <summary>
        /// This element and those below it, each before its children; with visibleOnly, a
        /// collapsed element and all below it are left out.
        /// </summary>
        internal IEnumerable<UIElement> Descendants(bool visibleOnly)
        {
            if (visibleOnly && Visibility != Visibility.Visible)
                yield break;
            yield return this;
            foreach (UIElement child in VisualChildren)
            {
                foreach (UIElement below in child.Descendants(visibleOnly))
                    yield return below;
            }
        }

        /// <summary>
        /// Called when this element gets a parent: once in the shown tree, it and everything
        /// below it get Loaded on the dispatcher's next turn.
        /// </summary>
        internal void JoinTree()
        {
            if (IsShown)
                Deployment.Current.Dispatcher.BeginInvoke(RaiseLoaded);
        }

        private void RaiseLoaded()
        {
            foreach (UIElement element in Descendants(false))
            {
                FrameworkElement framework = element as FrameworkElement;
                if (framework != null)
                    framework.OnLoaded();
            }
        }

        internal void SetParent(UIElement parent)
        {
            VisualParent = parent;
            if (parent != null)
                JoinTree();
        }

        internal Point FromParent(Point p)
        {
            p = new Point(p.X - Left, p.Y - Top);
            return RenderTransform == null ? p : RenderTransform.Inverse(p);
        }

        internal Point FromRoot(Point p)
        {
            return FromParent(VisualParent == null ? p : VisualParent.FromRoot(p));
        }

        internal Point ToRoot(Point p)
        {
            if (RenderTransform != null)
                p = RenderTransform.Apply(p);
            p = new Point(p.X + Left, p.Y + Top);
            return VisualParent == null ? p : VisualParent.ToRoot(p);
        }

        /// <summary>
        /// The room the element takes, given the room its parent gives it.
        /// </summary>
        internal virtual Size Room(Size given)
        {
            return given;
        }

        /// <summary>
        /// The topmost visible element under a point given in the parent's coordinates.
        /// </summary>
        internal UIElement HitTest(Point p, Size given)
        {
            if (Visibility != Visibility.Visible)
                return null;
            Point local = FromParent(p);
            Size room = Room(given);
            List<UIElement> children = new List<UIElement>(VisualChildren);
            for (int index = children.Count - 1; index >= 0; index--)
            {
                UIElement hit = children[index].HitTest(local, room);
                if (hit != null)
                    return hit;
            }
            return local.X >= 0 && local.X <= room.Width && local.Y >= 0 && local.Y <= room.Height ? this : null;
        }

        internal void OnMouseMove(MouseEventArgs e)
        {
            if (MouseMove != null)
                MouseMove(this, e);
        }

        internal void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (MouseLeftButtonDown != null)
                MouseLeftButtonDown(this, e);
        }
    }

    public class FrameworkElement : UIElement
    {
        /// <summary>
        /// The x:Names of the XAML that this element was loaded from.
        /// </summary>
        internal Dictionary<string, object> NameScope;

        public double Width { get; set; } = double.NaN;

        public double Height { get; set; } = double.NaN;

        public string Name { get; set; }

        public ResourceDictionary Resources { get; set; } = new ResourceDictionary();

        public event RoutedEventHandler Loaded;

        /// <summary>
        /// Looks the name up in the XAML that holds this element.
        /// </summary>
        public object FindName(string name)
        {
            for (UIElement element = this; element != null; element = element.VisualParent)
            {
                FrameworkElement scoped = element as FrameworkElement;
                if (scoped != null && scoped.NameScope != null)
                {
                    object found;
                    return scoped.NameScope.TryGetValue(name, out found) ? found : null;
                }
            }
            return null;
        }

        /// <summary>
        /// An element with no size set takes the room that its parent gives it.
        /// </summary>
        internal override Size Room(Size given)
        {
            return new Size(double.IsNaN(Width) ? given.Width : Width, double.IsNaN(Height) ? given.Height : Height);
        }

        internal void OnLoaded()
        {
            if (Loaded != null)
                Loaded(this, new RoutedEventArgs());
        }
    }
}
