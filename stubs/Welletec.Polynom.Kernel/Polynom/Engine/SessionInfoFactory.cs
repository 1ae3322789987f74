// Stand-in for the catalogue engine: makes the information of a session. Not the real engine.
namespace Welletec.Polynom.Engine;

public static class SessionInfoFactory
{
    public static ISessionInfo Create(ConcurrencyMode concurrencyMode = ConcurrencyMode.Default)
    {
        return new SessionInfo(concurrencyMode);
    }
}
