// Stand-in for the catalogue engine: a named log. Not the real engine.
namespace Welletec.Polynom.Tools.Log;

public abstract class Logger
{
    protected Logger(string name)
    {
        Name = name;
    }

    /// <summary>
    /// The process-wide log.
    /// </summary>
    public static Logger Current { get; set; } = new DotNetLogger("Polynom");

    public string Name { get; }

    public abstract void Info(string message);

    public abstract void Error(string message);

    public abstract void Error(Exception exception);
}
