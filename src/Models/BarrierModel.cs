/*
 * Creates static rectangular barriers that stop mallets but let the puck through. There is a
 * full-height barrier in the middle and a short one at each side of the 120 by 79 area.
 */
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Controllers;
using VelreVio.AirHockey.Misc;
using FarseerGames.FarseerPhysics.Mathematics;
using System.Collections.Generic;

namespace VelreVio.AirHockey.Models{
public class BarrierModel{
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
	/// Width, Height and Position must be set before this call, because the body and geometry are
	/// sized from them and Position is copied onto the body last. Mass is always overwritten with
	/// 0.1, although the body is then made static.
	/// </summary>
	public void Initialize(PhysicsSimulator physicsSimulator){
		this.Mass=.1f;
		this.Body=BodyFactory.Instance.CreateRectangleBody(physicsSimulator, this.Width, this.Height, this.Mass);
		this.Geom=GeomFactory.Instance.CreateRectangleGeom(physicsSimulator, this.Body, this.Width, this.Height);
		this.Geom.FrictionCoefficient=.2f;
		this.Geom.RestitutionCoefficient=.4f;
		this.Geom.CollisionCategories=HockeyCollisionCategory.Barrier;
		// Leaving Puck and Mouse out of the mask lets the puck pass through barriers while mallets
		// are blocked.
		this.Geom.CollidesWith= HockeyCollisionCategory.All & ~HockeyCollisionCategory.Puck & ~HockeyCollisionCategory.Mouse;
		this.Geom.Body.IsStatic=true;
		this.Body.Position=this.Position;
	}
	
	public static List<BarrierModel> InitilizeModels(PhysicsSimulator physicsSimulator){
		const float width=120;
		const float height=79;
		List<BarrierModel> barrierModels=new List<BarrierModel>();
		
		BarrierModel middleBarrierModel=new BarrierModel();		
		middleBarrierModel.Width=2;
		middleBarrierModel.Height=79;
		// With a width of 120 and a barrier 2 wide, this gives (59, 39.5); the side barriers land
		// at (121, 39.5) and (-1, 39.5).
		middleBarrierModel.Position=new Vector2(width * .5f - middleBarrierModel.Width * .5f, height * .5f);
		middleBarrierModel.Initialize(physicsSimulator);
		
		BarrierModel eastBarrierModel=new BarrierModel();
		eastBarrierModel.Width=2;
		eastBarrierModel.Height=35;
		eastBarrierModel.Position=new Vector2(width + middleBarrierModel.Width * .5f, height * .5f);
		eastBarrierModel.Initialize(physicsSimulator);
		
		BarrierModel westBarrierModel=new BarrierModel();
		westBarrierModel.Width=2;
		westBarrierModel.Height=35;
		westBarrierModel.Position=new Vector2(-middleBarrierModel.Width * .5f, height * .5f);
		westBarrierModel.Initialize(physicsSimulator);
		barrierModels.Add(middleBarrierModel);
		barrierModels.Add(eastBarrierModel);
		barrierModels.Add(westBarrierModel);
		return barrierModels;
	}
}
} // End namespace VelreVio.AirHockey.Models
