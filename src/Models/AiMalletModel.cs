/*
 * Mallet that starts and resets at (105, 39), which is the base start x of 15 mirrored across a
 * width of 120.
 */
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Controllers;
using FarseerGames.FarseerPhysics.Mathematics;
using VelreVio.AirHockey.Misc;

namespace VelreVio.AirHockey.Models{
public class AiMalletModel: MalletModel{
	public static Vector2 StartingPosition=new Vector2(120-15,39);
	
	/// <summary>
	/// These methods hide the base ones rather than override them, so a call through a MalletModel
	/// reference runs the base version and leaves the body at (15, 39).
	/// </summary>
	public new void Initialize(PhysicsSimulator physicsSimulator){
		base.Initialize(physicsSimulator);
		this.Body.Position=StartingPosition;
	}
	
	public new void Reset(){
		base.Reset();
		this.Body.Position=StartingPosition;
	}
}
} // End namespace VelreVio.AirHockey.Models
