// Replacement of Farseer Physics 2 written for this game (a stand-in): the Controllers namespace.
namespace FarseerGames.FarseerPhysics.Controllers
{
    /// <summary>
    /// Three game models import this namespace but use nothing from it; this placeholder only
    /// makes the namespace exist so those imports compile.
    /// </summary>
    internal static class Placeholder
    {
    }
}
