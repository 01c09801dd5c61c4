/*
 * Keeps WorldPosition following the mouse over the given canvas, converting the pointer's canvas
 * pixels to simulation units on each move.
 */
using FarseerGames.FarseerPhysics.Mathematics;
using System.Windows.Controls;
using System.Windows.Input;

namespace VelreVio.AirHockey.Models{
public class MouseSpringModel : SpringModel{
	protected Canvas _canvas;
	/// <summary>
	/// Subscribes at construction, so updates start at once; the simulator is stored in the
	/// inherited _physicsSimulator field.
	/// </summary>
	public MouseSpringModel(FarseerGames.FarseerPhysics.PhysicsSimulator physicsSimulator, Canvas canvas){
		_canvas=canvas;
		_physicsSimulator=physicsSimulator;
		_canvas.MouseMove += this.MouseMove;
	}
	
	private void MouseMove( object sender, MouseEventArgs e ){
		this.WorldPosition=ConvertUnits.ToSimUnits( new Vector2((float)e.GetPosition(_canvas).X,
			(float)e.GetPosition(_canvas).Y));
	}
}
} // End namespace VelreVio.AirHockey.Models
