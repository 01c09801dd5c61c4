using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using FarseerGames.FarseerPhysics.Mathematics;

namespace VelreVio.AirHockey.RenderSystem{
/// <summary>
/// A shape that is placed and turned on a canvas: its Origin lands on Position, and it turns
/// about the Origin. All values are in display units; Rotation is in degrees.
/// </summary>
public class Sprite : Canvas{
	private readonly RotateTransform _rotateTransform=new RotateTransform();
	private Vector2 _origin=Vector2.Zero;
	private Vector2 _position=Vector2.Zero;
	
	public Sprite(Shape shape){
		base.Width=shape.Width;
		base.Height=shape.Height;
		this.Children.Add(shape);
		this.RenderTransform=_rotateTransform;
	}
	
	public new float Width{
		get{
			return (float)base.Width;
		}
	}
	
	public new float Height{
		get{
			return (float)base.Height;
		}
	}
	
	public Vector2 Origin{
		get{
			return _origin;
		}
		set{
			_origin=value;
			_rotateTransform.CenterX=value.X;
			_rotateTransform.CenterY=value.Y;
			this.place();
		}
	}
	
	public Vector2 Position{
		get{
			return _position;
		}
		set{
			_position=value;
			this.place();
		}
	}
	
	public float Rotation{
		get{
			return (float)_rotateTransform.Angle;
		}
		set{
			_rotateTransform.Angle=value;
		}
	}
	
	private void place(){
		Canvas.SetLeft(this, _position.X - _origin.X);
		Canvas.SetTop(this, _position.Y - _origin.Y);
	}
}
} // End namespace VelreVio.AirHockey.RenderSystem
