// Stand-in for the catalogue engine: a named log. Not the real engine.
namespace Welletec.Polynom.Tools.Log;

public abstract class Logger
{
    protected Logger(string name)
    {
        Name = name;
    }

    public string Name { get; }

    public abstract void Info(string message);
}
