// Stand-in for the catalogue engine: a named log written through .NET tracing. Not the real engine.
using System.Diagnostics;

namespace Welletec.Polynom.Tools.Log;

/// <summary>
/// Writes to the trace listeners of the process, each record under the log's name.
/// </summary>
public class DotNetLogger : Logger
{
    public DotNetLogger(string name)
        : base(name)
    {
    }

    public override void Info(string message)
    {
        Trace.TraceInformation("{0}: {1}", Name, message);
    }

    public override void Error(string message)
    {
        Trace.TraceError("{0}: {1}", Name, message);
    }

    public override void Error(Exception exception)
    {
        Trace.TraceError("{0}: {1}", Name, exception);
    }
}
