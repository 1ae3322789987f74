// Stand-in for the catalogue engine: who a session is opened for. Not the real engine.
namespace Welletec.Polynom.Engine;

public class SessionInfo : ISessionInfo
{
    public SessionInfo(ConcurrencyMode concurrencyMode)
    {
        ConcurrencyMode = concurrencyMode;
    }

    public ConcurrencyMode ConcurrencyMode { get; }

    public string UserName { get; set; }

    public string MachineName { get; set; }

    public string ProcessName { get; set; }
}
