using FarseerGames.FarseerPhysics.Mathematics;

namespace VelreVio.AirHockey{
/// <summary>
/// Converts between simulation units and display units (pixels); the ratio is display units per
/// simulation unit.
/// </summary>
public static class ConvertUnits{
	private static float _displayUnitsToSimUnitsRatio=1f;
	
	public static void SetDisplayUnitToSimUnitRatio(float displayUnitsPerSimUnit){
		_displayUnitsToSimUnitsRatio=displayUnitsPerSimUnit;
	}
	
	public static float ToDisplayUnits(float simUnits){
		return simUnits * _displayUnitsToSimUnitsRatio;
	}
	
	public static Vector2 ToDisplayUnits(Vector2 simUnits){
		return new Vector2(ToDisplayUnits(simUnits.X), ToDisplayUnits(simUnits.Y));
	}
	
	public static Vector2 ToSimUnits(Vector2 displayUnits){
		return new Vector2(displayUnits.X / _displayUnitsToSimUnitsRatio, displayUnits.Y / _displayUnitsToSimUnitsRatio);
	}
}
} // End namespace VelreVio.AirHockey
