// Stands in for the Silverlight plug-in runtime (no renderer): colours, brushes, transforms,
// geometry, shapes, storyboards (which keep time but animate nothing) and the frame clock.
using System;
using System.Collections.Generic;
using System.Windows.Markup;
using System.Windows.Threading;

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }

        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }
    }

    public static class Colors
    {
        public static Color Black { get { return Color.FromArgb(255, 0, 0, 0); } }

        public static Color White { get { return Color.FromArgb(255, 255, 255, 255); } }

        public static Color Red { get { return Color.FromArgb(255, 255, 0, 0); } }

        public static Color Blue { get { return Color.FromArgb(255, 0, 0, 255); } }

        public static Color Transparent { get { return Color.FromArgb(0, 255, 255, 255); } }
    }

    public abstract class Brush
    {
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush()
        {
        }

        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    public class GradientStop
    {
        public Color Color { get; set; }

        public double Offset { get; set; }
    }

    [ContentProperty("GradientStops")]
    public class LinearGradientBrush : Brush
    {
        /// <summary>
        /// GradientStops is a plain List in this stub, where Silverlight has a
        /// GradientStopCollection, and StartPoint and EndPoint are absent.
        /// </summary>
        public List<GradientStop> GradientStops { get; } = new List<GradientStop>();
    }

    public abstract class Transform
    {
        internal abstract Point Apply(Point p);

        internal abstract Point Inverse(Point p);
    }

    public class ScaleTransform : Transform
    {
        public double ScaleX { get; set; } = 1;

        public double ScaleY { get; set; } = 1;

        public double CenterX { get; set; }

        public double CenterY { get; set; }

        internal override Point Apply(Point p)
        {
            return new Point(CenterX + (p.X - CenterX) * ScaleX, CenterY + (p.Y - CenterY) * ScaleY);
        }

        internal override Point Inverse(Point p)
        {
            return new Point(CenterX + (p.X - CenterX) / ScaleX, CenterY + (p.Y - CenterY) / ScaleY);
        }
    }

    public class RotateTransform : Transform
    {
        /// <summary>
        /// Degrees, clockwise on the screen.
        /// </summary>
        public double Angle { get; set; }

        public double CenterX { get; set; }

        public double CenterY { get; set; }

        internal override Point Apply(Point p)
        {
            return Rotate(p, Angle);
        }

        internal override Point Inverse(Point p)
        {
            return Rotate(p, -Angle);
        }

        private Point Rotate(Point p, double degrees)
        {
            double radians = degrees * Math.PI / 180, cos = Math.Cos(radians), sin = Math.Sin(radians);
            double x = p.X - CenterX, y = p.Y - CenterY;
            return new Point(CenterX + x * cos - y * sin, CenterY + x * sin + y * cos);
        }
    }

    public abstract class Geometry
    {
    }

    public class RectangleGeometry : Geometry
    {
        public Rect Rect { get; set; }
    }

    public class PointCollection : List<Point>
    {
    }

    /// <summary>
    /// Raises Rendering once a frame, at the rate that Host.Settings.MaxFrameRate caps.
    /// </summary>
    public static class CompositionTarget
    {
        public static event EventHandler Rendering;

        /// <summary>
        /// Starts the frames on a new plug-in's dispatcher, dropping the handlers of any earlier
        /// one.
        /// </summary>
        internal static void Start(Dispatcher dispatcher)
        {
            Rendering = null;
            Frame(dispatcher);
        }

        private static void Frame(Dispatcher dispatcher)
        {
            double frameRate = Application.Current.Host.Settings.MaxFrameRate;
            dispatcher.At(dispatcher.Now + TimeSpan.FromSeconds(1 / frameRate), () => Frame(dispatcher));
            if (Rendering != null)
                Rendering(null, EventArgs.Empty);
        }
    }
}

namespace System.Windows.Shapes
{
    using System.Windows.Media;

    public abstract class Shape : FrameworkElement
    {
        public Brush Fill { get; set; }

        public Brush Stroke { get; set; }

        public double StrokeThickness { get; set; } = 1;
    }

    public class Polygon : Shape
    {
        public PointCollection Points { get; set; } = new PointCollection();
    }

    public class Rectangle : Shape
    {
    }

    public class Ellipse : Shape
    {
    }
}

namespace System.Windows.Media.Animation
{
    public abstract class Timeline
    {
        /// <summary>
        /// Unset means as long as the children take.
        /// </summary>
        public TimeSpan? Duration { get; set; }

        internal virtual TimeSpan Length
        {
            // An animation with no Duration counts as zero length in this stub, whereas
            // Silverlight resolves an Automatic animation duration to one second. So a storyboard
            // of unset animations completes on the next dispatcher turn here.
            get { return Duration ?? TimeSpan.Zero; }
        }
    }

    public class DoubleAnimation : Timeline
    {
    }

    /// <summary>
    /// Keeps time only: Completed is raised through the dispatcher once the storyboard's length
    /// has passed (an empty one on the next turn), never inside Begin. Nothing is animated, as
    /// nothing is drawn.
    /// </summary>
    [ContentProperty("Children")]
    public class Storyboard : Timeline
    {
        private int _run;

        public List<Timeline> Children { get; } = new List<Timeline>();

        public event EventHandler Completed;

        internal override TimeSpan Length
        {
            get
            {
                TimeSpan length = TimeSpan.Zero;
                foreach (Timeline child in Children)
                {
                    if (child.Length > length)
                        length = child.Length;
                }
                return Duration ?? length;
            }
        }

        public void Begin()
        {
            int run = ++_run;
            Dispatcher dispatcher = Deployment.Current.Dispatcher;
            dispatcher.At(dispatcher.Now + Length, () =>
            {
                if (run == _run && Completed != null)
                    Completed(this, EventArgs.Empty);
            });
        }

        public void Stop()
        {
            ++_run;
        }
    }
}
