/*
 * Builds Serilog loggers for the Logger wrapper: a console-only logger, or one driven by
 * configuration with a daily rolling file added in code. The console-only logger and the file sink
 * share OutputTemplate. The file name comes from the running program's name, resolved through a
 * chain of fallbacks, and the folder from WebServerEnvironment.LogsPath.
 */
using System.Reflection;
using Welletec.Polynom.Web.Env;
using Microsoft.Extensions.Configuration;
using Serilog;
using Serilog.Configuration;
using Serilog.Events;
using Serilog.Sinks.File;
using Serilog.Sinks.SystemConsole.Themes;

namespace Welletec.Polynom.Web.Log;

public static class SerilogFactory
{
    /// <summary>
    /// Timestamp to milliseconds, level as three upper-case letters such as INF, the message with
    /// strings unquoted (lj), the source context if present, then the exception on following lines.
    /// </summary>
    private const string OutputTemplate =
        "{Timestamp:yyyy.MM.dd HH:mm:ss.fff} [{Level:u3}]: {Message:lj} {SourceContext}{NewLine}{Exception}";

    public static ILogger CreateDefaultLogger()
    {
        // The console sink accepts Verbose, but the Debug minimum level drops Verbose events
        // first, so LogTrace prints nothing with this logger.
        return new LoggerConfiguration()
            .MinimumLevel.Debug()
            .WriteTo.Console(LogEventLevel.Verbose, OutputTemplate, theme: SerilogConsoleThemes.Default)
            .CreateLogger();
    }

    public static ILogger CreateLogger(IConfiguration configuration)
    {
        // Configuration may add its own sinks and levels; the file sink is appended after them, so
        // it is present whatever the configuration says.
        return new LoggerConfiguration()
            .Enrich.FromLogContext()
            .ReadFrom.Configuration(configuration)
            .LoggerWriteToFile()
            .CreateLogger();
    }

    /// <summary>
    /// Tries the entry assembly name, then this assembly's name, then the process name. Only the
    /// process lookup is guarded, and if it throws the fixed fallback name is used. A suffix is
    /// appended with no separator.
    /// </summary>
    private static string GetLogFileName(string suffix = null)
    {
        // будет очень странно, если entry assembly будет null
        var programName = "";
        var entryAssembly = Assembly.GetEntryAssembly();
        if (entryAssembly is not null)
        {
            programName = entryAssembly.GetName().Name;
        }

        if (string.IsNullOrEmpty(programName))
        {
            programName = Assembly.GetExecutingAssembly().GetName().Name;

            try
            {
                if (string.IsNullOrEmpty(programName))
                {
                    programName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
                }
            }
            catch (Exception exception)
            {
                System.Diagnostics.Trace.TraceError(exception.Message);
                programName = "Bbt";
            }
        }

        if (!string.IsNullOrEmpty(suffix))
        {
            return programName + suffix;
        }

        return programName;
    }

    private static LoggerConfiguration LoggerWriteToFile(
        this LoggerConfiguration configuration,
        string suffix = null)
    {
        var logFileName = GetLogFileName(suffix);

        // With an entry assembly named App, the base path is LogsPath/App-WebApi-.log, and the
        // daily roll inserts the date before the extension.
        var file = Path.Combine(WebServerEnvironment.LogsPath, logFileName + "-WebApi-.log");

        // Each file is capped at 1 GiB, after which events are dropped until the next roll, and
        // only the 31 newest files are kept.
        return configuration.WriteTo.File(
            file,
            LogEventLevel.Verbose,
            OutputTemplate,
            fileSizeLimitBytes: 1024 * 1024 * 1024,
            rollingInterval: RollingInterval.Day,
            retainedFileCountLimit: 31);
    }
}
