// Stand-in for the catalogue engine: how sessions of one storage run side by side. Not the real engine.
namespace Welletec.Polynom.Engine;

public enum ConcurrencyMode
{
    Default,
    MultiserverMdm
}
