/*
 * Creates one static rectangular goal body, 8 by 35, just outside the east or west end of the 120
 * by 79 area. It collides with the puck but not with mallets.
 */
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Controllers;
using VelreVio.AirHockey.Misc;
using FarseerGames.FarseerPhysics.Mathematics;

namespace VelreVio.AirHockey.Models{
public class GoalModel{
	private float _width;
	private float _height;
	private float _mass;
	public Body Body{get;set;}
	public Geom Geom{get;set;}
	
	public float Width{
		get{
			return _width;
		}
		set{
			_width=value;
		}
	}
	
	public float Height{
		get{
			return _height;
		}
		set{
			_height=value;
		}
	}
	
	public float Mass{
		get{
			return _mass;
		}
		set{
			_mass=value;
		}
	}
	
	public Vector2 Position{get;set;}
	
	/// <summary>
	/// The east goal's x is 120 + 8 * 1.5 = 132 and the west goal's x is -12, both at y 39.5.
	/// </summary>
	public void Initialize( PhysicsSimulator physicsSimulator, bool isEastGoal ){
		const float width=120;
		const float height=79;
		this.Width=8;
		this.Height=35;
		
		if( isEastGoal )
		{
			this.Position=new Vector2(width + this.Width * 1.5f, height * .5f);
		}
		else
		{
			this.Position=new Vector2(-this.Width * 1.5f, height * .5f);
		}
		this.Initialize(physicsSimulator);
	}
	
	/// <summary>
	/// When called directly, this needs Width, Height and Position set first. Its category is
	/// Barrier, and its mask drops Mallet and Mouse.
	/// </summary>
	public void Initialize(PhysicsSimulator physicsSimulator){
		this.Mass=.1f;
		this.Body=BodyFactory.Instance.CreateRectangleBody(physicsSimulator, this.Width, this.Height, this.Mass);
		this.Geom=GeomFactory.Instance.CreateRectangleGeom(physicsSimulator, this.Body, this.Width, this.Height);
		this.Geom.FrictionCoefficient=.1f;
		this.Geom.RestitutionCoefficient=.8f;
		this.Geom.CollisionCategories=HockeyCollisionCategory.Barrier;
		this.Geom.CollidesWith= HockeyCollisionCategory.All & ~HockeyCollisionCategory.Mallet & ~HockeyCollisionCategory.Mouse;
		this.Geom.Body.IsStatic=true;
		this.Body.Position=this.Position;
	}
}
} // End namespace VelreVio.AirHockey.Models
