// Stands in for the Silverlight plug-in runtime (no renderer): the mouse events that the host
// raises at a point of the plug-in.
using System;

namespace System.Windows.Input
{
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

    public class MouseEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// The point in the plug-in's own pixels.
        /// </summary>
        private readonly Point _point;

        internal MouseEventArgs(Point point)
        {
            _point = point;
        }

        /// <summary>
        /// The point relative to the element, through every offset and transform above it; null
        /// gives the plug-in's own pixels.
        /// </summary>
        public Point GetPosition(UIElement relativeTo)
        {
            return relativeTo == null ? _point : relativeTo.FromRoot(_point);
        }
    }

    public class MouseButtonEventArgs : MouseEventArgs
    {
        internal MouseButtonEventArgs(Point point)
            : base(point)
        {
        }
    }
}
