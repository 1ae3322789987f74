// Stand-in for the catalogue engine: who a session is opened for. Not the real engine.
namespace Welletec.Polynom.Engine;

public interface ISessionInfo
{
    ConcurrencyMode ConcurrencyMode { get; }

    string UserName { get; set; }

    string MachineName { get; set; }

    string ProcessName { get; set; }
}
