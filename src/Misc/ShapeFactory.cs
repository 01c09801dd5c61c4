/*
 * Static helpers that build Silverlight shapes with solid-colour brushes from the given sizes and
 * colours.
 */
using System.Windows.Media;
using System.Windows.Shapes;
namespace VelreVio.AirHockey.Misc{
public class ShapeFactory{
	/// <summary>
	/// Each null argument leaves the matching Polygon property at its default, so a null fillColor
	/// gives no fill brush.
	/// </summary>
	public static Polygon CreatePolygon(PointCollection points,Color? fillColor,
		Color? borderColor,double? borderWidth){
		Polygon polygon=new Polygon();
		polygon.Points=points;
		if( borderColor!=null ){
			polygon.Stroke=new SolidColorBrush(borderColor.Value);
		}
		if( borderWidth!=null ){
			polygon.StrokeThickness=borderWidth.Value;
		}
		if( fillColor!=null ){
			polygon.Fill=new SolidColorBrush(fillColor.Value);
		}
		
		return polygon;
	}
	
	public static Rectangle CreateRectangle(float width,float height,
		Color fill, Color stroke, float strokeThickness){
		Rectangle rectangle=new Rectangle();
		rectangle.Width=width;
		rectangle.Height=height;
		rectangle.Fill=new SolidColorBrush(fill);
		rectangle.Stroke=new SolidColorBrush(stroke);
		rectangle.StrokeThickness=strokeThickness;
		return rectangle;
	}
	
	/// <summary>
	/// Width and height are twice the radius, so radius 5 yields a 10 by 10 ellipse; the ellipse is
	/// not positioned.
	/// </summary>
	public static Ellipse CreateCircle(float radius,Color fill,
		Color stroke,float strokeThickness){
		Ellipse ellipse=new Ellipse();
		ellipse.Width=radius * 2;
		ellipse.Height=radius * 2;
		ellipse.Fill=new SolidColorBrush(fill);
		ellipse.Stroke=new SolidColorBrush(stroke);
		ellipse.StrokeThickness=strokeThickness;
		return ellipse;
	}
}
} // end namespace VelreVio.AirHockey.Misc
