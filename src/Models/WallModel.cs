/*
 * Builds the static rectangular walls that enclose the 120 by 79 playing area of a Farseer
 * simulation. Initialize turns one wall into a static body and geom centered at its Position.
 * InitializeModels places the walls, each 100 units thick, just outside that area.
 */
using System.Collections.Generic;

using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Mathematics;

using VelreVio.AirHockey.Misc;

namespace VelreVio.AirHockey.Models
{
    public class WallModel
    {
        public Body Body { get; set; }
        public Geom Geom { get; set; }

        public float Width
        {
            get;
            set;
        }

        public float Height
        {
            get;
            set;
        }
        
        public float Mass
        {
            get;
            set;
        }
        
        public Vector2 Position
        {
            get;
            set;
        }

        public void Initialize(PhysicsSimulator physicsSimulator, float width, float height, float mass, Vector2 position)
        {
            this.Width = width;
            this.Height = height;
            this.Mass = mass;
            this.Position = position;
            
            Body = BodyFactory.Instance.CreateRectangleBody(physicsSimulator, this.Width, this.Height, this.Mass);
            Geom = GeomFactory.Instance.CreateRectangleGeom(physicsSimulator, Body, this.Width, this.Height);
            
            Geom.FrictionCoefficient = 0.2f;
            Geom.RestitutionCoefficient = 0.4f;
            Geom.CollisionCategories = HockeyCollisionCategory.Wall;
            // Walls collide with every category except Mouse, so only Mouse bodies pass through
            // them.
            Geom.CollidesWith = HockeyCollisionCategory.All & ~HockeyCollisionCategory.Mouse;

            //  Make the object STATIC
            Geom.Body.IsStatic = true;

            // Position is the rectangle's center, so a wall of width w spans Position.X - w/2 to
            // Position.X + w/2.
            Body.Position = Position;
        }

        public static List<WallModel> InitializeModels(PhysicsSimulator physicsSimulator)
        {
            //  Create Table Model
            float tW = 120f, tH = 79f, tM = 100f;
            // The list receives only the top and bottom walls. The four side segments are held by
            // the simulator alone.
            List<WallModel> models = new List<WallModel>();

            WallModel tTop = new WallModel();
            // The top wall is centered at (60, -50), so its lower edge lies on y = 0. The bottom
            // wall, at (60, 129), has its upper edge on y = 79.
            tTop.Initialize(physicsSimulator, tW, tM, 1.0f, new Vector2(tW * 0.5f, -tM * 0.5f));
            models.Add(tTop);

            WallModel tBot = new WallModel();
            tBot.Initialize(physicsSimulator, tW, tM, 1.0f, new Vector2(tW * 0.5f, tH + tM * 0.5f));
            models.Add(tBot);

            // Each side has two 22-unit segments. On the left, one covers y 0 to 22 and the other,
            // centered at 79 - 11 = 68, covers 57 to 79, which leaves an opening from 22 to 57.
            // The right side mirrors this with its inner edge at x = 120.
            float tO = 22f;
            WallModel tLeftTop = new WallModel();
            tLeftTop.Initialize(physicsSimulator, tM, tO, 1.0f, new Vector2(-tM * 0.5f, 0.5f * tO));
            WallModel tLeftBot = new WallModel();
            tLeftBot.Initialize(physicsSimulator, tM, tO, 1.0f, new Vector2(-tM * 0.5f, tH - 0.5f * tO));
            //Outside
            WallModel tRightTop = new WallModel();
            tRightTop.Initialize(physicsSimulator, tM, tO, 1.0f, new Vector2(tW + tM * 0.5f, tO * 0.5f));
            WallModel tRightBot = new WallModel();
            tRightBot.Initialize(physicsSimulator, tM, tO, 1.0f, new Vector2(tW + tM * 0.5f, tH - tO * 0.5f));            

            //  Add the wall models
            return models;
        }
    }
}
