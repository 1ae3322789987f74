// Stand-in for the catalogue engine: conversion of rich text (RTF) values to plain text. Not the real engine.
using System.Text;

namespace Welletec.Polynom.Common;

/// <summary>
/// Rich text (RTF) values.
/// </summary>
public static class RtfValueTools
{
    /// <summary>
    /// Plain text of an RTF value: control words, control symbols and the header groups (font and colour
    /// tables, "\*" groups) are dropped, \par and \line become line breaks, \tab a tab, \uN the character N
    /// (its fallback character is skipped), \'hh the Latin-1 character hh. A value that is not RTF is returned as it is.
    /// </summary>
    public static string ToPlainText(this string value)
    {
        if (value == null || !value.TrimStart().StartsWith(@"{\rtf", StringComparison.Ordinal))
            return value;

        var result = new StringBuilder();
        var skipDepth = new Stack<bool>();
        var skip = false;
        for (var i = 0; i < value.Length; i++)
        {
            var c = value[i];
            if (c == '{')
            {
                skipDepth.Push(skip);
                var next = value.IndexOfAny(new[] { ' ', '{', '}', '\r', '\n' }, i + 1);
                var head = value.Substring(i + 1, (next < 0 ? value.Length : next) - i - 1);
                skip = skip || head.StartsWith(@"\*") || head.StartsWith(@"\fonttbl") || head.StartsWith(@"\colortbl")
                    || head.StartsWith(@"\stylesheet") || head.StartsWith(@"\info");
            }
            else if (c == '}')
                skip = skipDepth.Count > 0 && skipDepth.Pop();
            else if (c == '\\' && i + 1 < value.Length)
            {
                var n = value[i + 1];
                if (n is '\\' or '{' or '}')
                {
                    if (!skip) result.Append(n);
                    i++;
                }
                else if (n == '\'' && i + 3 < value.Length)
                {
                    if (!skip) result.Append(Encoding.Latin1.GetString(new[] { Convert.ToByte(value.Substring(i + 2, 2), 16) }));
                    i += 3;
                }
                else
                {
                    var start = ++i;
                    while (i < value.Length && char.IsLetter(value[i])) i++;
                    var word = value.Substring(start, i - start);
                    var numberStart = i;
                    while (i < value.Length && (char.IsDigit(value[i]) || value[i] == '-')) i++;
                    var number = value.Substring(numberStart, i - numberStart);
                    if (i >= value.Length || value[i] != ' ') i--;
                    if (!skip && word == "u" && short.TryParse(number, out var code))
                    {
                        result.Append((char)(ushort)code);
                        i++;
                    }
                    else if (!skip && word is "par" or "line") result.Append('\n');
                    else if (!skip && word == "tab") result.Append('\t');
                }
            }
            else if (!skip && c != '\r' && c != '\n')
                result.Append(c);
        }

        return result.ToString().TrimEnd('\n');
    }
}
