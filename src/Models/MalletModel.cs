/*
 * Physics model of a round mallet: a circle body of radius 5 and mass 2 with heavy drag.
 * Initialize places it at (15, 39), and Reset moves it back there at rest.
 */
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Mathematics;
using FarseerGames.FarseerPhysics.Factories;
using VelreVio.AirHockey.Misc;

namespace VelreVio.AirHockey.Models{
public class MalletModel{
	public Body Body{get;set;}
	public Geom Geom{get;set;}
	public float Radius{get;set;}
	public float Mass{get;set;}
	private Vector2 _position;
	/// <summary>
	/// Before a body exists the position is kept in _position; afterwards reads and writes go
	/// straight to Body.Position.
	/// </summary>
	public Vector2 Position{
		get{
			if(this.Body!=null){
				return this.Body.Position;
			}
			return _position;
		}
		set{
			_position=value;
			if(this.Body!=null){
				this.Body.Position=value;
			}
		}
	}
	
	public void Initialize(PhysicsSimulator physicsSimulator){
		this.Radius=  5;
		this.Mass=2;
		this.Position=new Vector2(15,39);
		this.Body=BodyFactory.Instance.CreateCircleBody(physicsSimulator, this.Radius, this.Mass);
		// The linear and quadratic drag slow the mallet quickly once nothing pushes it.
		this.Body.LinearDragCoefficient=5f;
		this.Body.QuadraticDragCoefficient=50f;
		this.Geom=GeomFactory.Instance.CreateCircleGeom(physicsSimulator, this.Body, this.Radius, 64, 0);
		this.Geom.FrictionCoefficient=.5f;
		this.Geom.RestitutionCoefficient=1f;
		this.Geom.CollisionCategories=HockeyCollisionCategory.Mallet;
		this.Geom.CollidesWith=HockeyCollisionCategory.All & ~HockeyCollisionCategory.Mouse;
		this.Geom.Body.IsStatic=false;
		this.Body.Position=this.Position;
	}
	
	/// <summary>
	/// Needs Initialize to have run, since it uses Body. It clears pending force, impulse and
	/// torque, and zeroes the linear velocity.
	/// </summary>
	public void Reset(){
		this.Position=new Vector2(15,39);
		this.Body.ClearForce();
		this.Body.ClearImpulse();
		this.Body.ClearTorque();
		this.Body.LinearVelocity=new Vector2(0f,0f);
		this.Body.Position=this.Position;
	}
}
} // End namespace VelreVio.AirHockey.Models
