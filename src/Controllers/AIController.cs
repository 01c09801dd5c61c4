/*
 * An empty class with only a parameterless constructor; it holds no state and has no behavior.
 */
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Mathematics;
using FarseerGames.FarseerPhysics.Dynamics;

namespace VelreVio.AirHockey.Controllers
{
    public class AIController
    {
        public AIController()
        {
        }
    }
}
