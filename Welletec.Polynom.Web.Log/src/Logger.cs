/*
 * A static wrapper over Serilog's global Log.Logger. Initialize installs a logger built by
 * SerilogFactory: either console-only, or driven by configuration with an added daily file. Every
 * level method then writes through Current. Each write method catches any exception thrown while
 * logging and prints it to the console, so logging never throws to callers. Until Initialize runs,
 * Current is Serilog's default silent logger, and CloseAndFlush belongs at shutdown to flush and
 * dispose the active logger.
 */
using System.ComponentModel;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Serilog;

// ReSharper disable TemplateIsNotCompileTimeConstantProblem

namespace Welletec.Polynom.Web.Log;

public static class Logger
{
    public static void Initialize()
    {
        Serilog.Log.Logger = SerilogFactory.CreateDefaultLogger();
    }

    public static void Initialize(IConfiguration configuration)
    {
        Serilog.Log.Logger = SerilogFactory.CreateLogger(configuration);
    }

    /// <summary>
    /// Reads the global logger on each access, so a later Initialize call takes effect for all the
    /// methods below at once.
    /// </summary>
    public static Serilog.ILogger Current => Serilog.Log.Logger;

    public static void CloseAndFlush()
    {
        Serilog.Log.CloseAndFlush();
    }

    /// <summary>
    /// Builds a new Microsoft.Extensions.Logging factory around the Serilog logger that is current
    /// at call time; a logger obtained before Initialize keeps writing to that earlier instance.
    /// </summary>
    public static Microsoft.Extensions.Logging.ILogger<T> GetLogger<T>()
    {
        var logFactory = LoggerFactory.Create(builder => builder.AddSerilog(Current));
        var microsoftLogger = logFactory.CreateLogger<T>();
        return microsoftLogger;
    }

    public static void LogTrace(string message)
    {
        try
        {
            // Unlike the other level methods, this one writes even an empty message. Passing the
            // text as the {Message} property, not as the template, keeps any braces in it from
            // being parsed as placeholders.
            Current.Verbose("{Message}", message);
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
        }
    }

    public static void LogDebug(string message)
    {
        try
        {
            // A null or empty message is dropped without writing anything.
            if (string.IsNullOrEmpty(message))
            {
                return;
            }

            Current.Debug("{Message}", message);
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
        }
    }

    public static void LogInformation(string message)
    {
        try
        {
            if (string.IsNullOrEmpty(message))
            {
                return;
            }

            Current.Information("{Message}", message);
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
        }
    }

    public static void LogWarning(string message)
    {
        try
        {
            if (string.IsNullOrEmpty(message))
            {
                return;
            }

            Current.Warning("{Message}", message);
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
        }
    }

    public static void LogError(string message)
    {
        try
        {
            if (string.IsNullOrEmpty(message))
            {
                return;
            }

            Current.Error("{Message}", message);
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
        }
    }

    public static void LogError(Exception ex)
    {
        try
        {
            // A null ex throws here and lands in the catch, so the console gets that exception
            // instead of the log receiving an entry.
            Current.Error(ex, "{Message}", ex.Message);
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
        }
    }

    public static void LogError(Exception ex, [Localizable(false)] string message)
    {
        try
        {
            // Renders as the caller's text, a colon, the exception message and a line break, e.g.
            // "Save failed: Disk full", with the exception itself added by the sink's template.
            Current.Error(ex, "{Message}: {ExMessage}{NewLine}",
                message, ex.Message, Environment.NewLine);
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
        }
    }

    public static void LogCritical(Exception ex, [Localizable(false)] string message)
    {
        try
        {
            // Same layout as the message overload of LogError, but at Fatal level.
            Current.Fatal(ex, "{Message}: {ExMessage}{NewLine}",
                message, ex.Message, Environment.NewLine);
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
        }
    }
}
