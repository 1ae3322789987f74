/*
 * Defines the console colour theme used by the default console logger, mapping each log level and
 * each kind of rendered value to a foreground colour.
 */
using Serilog.Sinks.SystemConsole.Themes;

namespace Welletec.Polynom.Web.Log;

public static class SerilogConsoleThemes
{
    /// <summary>
    /// Fatal and Error share red, so on the console they differ only by the three-letter level
    /// text; numbers and nulls are red too. Styles missing here, such as plain text, keep the
    /// console's own colour.
    /// </summary>
    public static readonly SystemConsoleTheme Default = new(
        new Dictionary<ConsoleThemeStyle, SystemConsoleThemeStyle>
        {
            [ConsoleThemeStyle.LevelFatal] = new() { Foreground = ConsoleColor.Red },
            [ConsoleThemeStyle.LevelError] = new() { Foreground = ConsoleColor.Red },

            [ConsoleThemeStyle.LevelDebug] = new()
            {
                Foreground = ConsoleColor.DarkCyan
            },

            [ConsoleThemeStyle.LevelWarning] = new() { Foreground = ConsoleColor.Yellow },
            [ConsoleThemeStyle.LevelVerbose] = new() { Foreground = ConsoleColor.Gray },
            [ConsoleThemeStyle.LevelInformation] = new() { Foreground = ConsoleColor.Blue },

            [ConsoleThemeStyle.Name] = new() { Foreground = ConsoleColor.Gray },
            [ConsoleThemeStyle.String] = new() { Foreground = ConsoleColor.DarkGreen },
            [ConsoleThemeStyle.Number] = new() { Foreground = ConsoleColor.Red },
            [ConsoleThemeStyle.Boolean] = new() { Foreground = ConsoleColor.Blue },

            [ConsoleThemeStyle.SecondaryText] = new() { Foreground = ConsoleColor.Gray },
            [ConsoleThemeStyle.Null] = new() { Foreground = ConsoleColor.Red },
            [ConsoleThemeStyle.Scalar] = new() { Foreground = ConsoleColor.Gray }
        });
}
