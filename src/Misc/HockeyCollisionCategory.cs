/*
 * Gives each game role its own Farseer collision category bit, Cat1 to Cat6, so masks can be
 * combined bitwise, as in All & ~Puck & ~Mouse.
 */
using FarseerGames.FarseerPhysics;

namespace VelreVio.AirHockey.Misc{
public static class HockeyCollisionCategory{
	public static CollisionCategory All=CollisionCategory.All;
	public static CollisionCategory Puck=CollisionCategory.Cat1;
	public static CollisionCategory Mallet=CollisionCategory.Cat2;
	public static CollisionCategory Wall=CollisionCategory.Cat3;
	public static CollisionCategory Goal=CollisionCategory.Cat4;
	public static CollisionCategory Barrier=CollisionCategory.Cat5;
	public static CollisionCategory Mouse=CollisionCategory.Cat6;
	public static CollisionCategory None=CollisionCategory.None;
}
} // End namespace VelreVio.AirHockey.Misc
