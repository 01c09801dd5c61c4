/*
 * Lists three named audio channels: collision, music and ambience.
 */
namespace VelreVio.AirHockey.Controllers
  {
  public enum Channels
    {
    Collision,
    Music,
    Ambience
    }
  }
