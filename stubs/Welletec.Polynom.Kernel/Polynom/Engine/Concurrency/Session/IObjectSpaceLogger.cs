// Stand-in for the catalogue engine: what an object space logs of its session. Not the real engine.
namespace Welletec.Polynom.Engine.Concurrency.Session;

/// <summary>
/// Logs the beginning and closing of a session and the switches of its exclusive mode.
/// </summary>
public interface IObjectSpaceLogger
{
    void LogSessionBeginning(string moduleName, string machineName);

    void LogSessionClosing();

    /// <summary> Runs <paramref name="action"/>, which switches exclusive mode on, and logs it. </summary>
    void LogSetExclusiveStateTrue(Action action);

    /// <summary> Runs <paramref name="action"/>, which switches exclusive mode off, and logs it. </summary>
    void LogSetExclusiveStateFalse(Action action);
}
