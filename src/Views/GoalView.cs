/*
 * Shows a goal by adding its sprite to a canvas once. Each Draw then copies the goal body's
 * position, converted to display units, and its rotation, converted from radians to degrees, onto
 * the sprite.
 */
using System.Windows.Controls;
using VelreVio.AirHockey.Models;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Mathematics;
using VelreVio.AirHockey.RenderSystem;

namespace VelreVio.AirHockey.Views{
public class GoalView{
	private Sprite _sprite;
	public GoalModel GoalModel{get;private set;}
	
	public GoalView(GoalModel goalModel, Sprite sprite){
		this.GoalModel=goalModel;
		_sprite=sprite;
	}
	
	public void Initialize(PhysicsSimulator physicsSimulator, Canvas canvas){
		canvas.Children.Add(_sprite);
	}

	/// <summary>
	/// GoalModel must already be initialised, since its Body is read here.
	/// </summary>
	public void Draw() {
		Vector2 position=ConvertUnits.ToDisplayUnits(this.GoalModel.Body.Position);
		_sprite.Position=position;
		_sprite.Rotation=MathHelper.ToDegrees(GoalModel.Body.Rotation);
	}
}
} // End namespace VelreVio.AirHockey.Views
