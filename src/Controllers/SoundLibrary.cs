/*
 * Shared relative URIs of the goal and puck-hit sound files, ready to pass to QueueSound.
 */
using System;

namespace VelreVio.AirHockey.Controllers{
public static class SoundLibrary{
	public static Uri Goal=new Uri("/Content/goal.mp3", UriKind.RelativeOrAbsolute);
	public static Uri PuckHit=new Uri("/Content/puck_hit.mp3", UriKind.RelativeOrAbsolute);
}
} // End namespace VelreVio.AirHockey.Controllers
