// Stand-in for the catalogue engine: plain text of a rich-text (RTF) value. Not the real engine.
using System.Text;

namespace Welletec.Polynom.Common
{
    /// <summary>
    /// Rich-text values: a text not starting with "{\rtf" is already plain.
    /// </summary>
    public static class RtfValueTools
    {
        private static readonly string[] SkippedGroups = { "fonttbl", "colortbl", "stylesheet", "info", "pict", "*" };

        public static string ToPlainText(this string value)
        {
            if (string.IsNullOrEmpty(value) || !value.StartsWith("{\\rtf", StringComparison.Ordinal))
            {
                return value;
            }

            var text = new StringBuilder();
            var skipDepth = new Stack<bool>();
            bool skipping = false;
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (c == '{') { skipDepth.Push(skipping); continue; }
                if (c == '}') { skipping = skipDepth.Count > 0 && skipDepth.Pop(); continue; }
                if (c != '\\')
                {
                    if (!skipping && c != '\r' && c != '\n') text.Append(c);
                    continue;
                }
                if (++i >= value.Length) break;
                c = value[i];
                if (c == '\\' || c == '{' || c == '}') { if (!skipping) text.Append(c); continue; }
                if (c == '*') { skipping = true; continue; }
                if (c == '\'' && i + 2 < value.Length)
                {
                    if (!skipping) text.Append((char)Convert.ToInt32(value.Substring(i + 1, 2), 16));
                    i += 2;
                    continue;
                }
                int start = i;
                while (i < value.Length && char.IsLetter(value[i])) i++;
                string word = value.Substring(start, i - start);
                int numberStart = i;
                if (i < value.Length && value[i] == '-') i++;
                while (i < value.Length && char.IsDigit(value[i])) i++;
                string number = value.Substring(numberStart, i - numberStart);
                if (i >= value.Length || value[i] != ' ') i--;
                if (Array.IndexOf(SkippedGroups, word) >= 0) skipping = true;
                if (skipping) continue;
                if (word == "par" || word == "line") text.Append('\n');
                else if (word == "tab") text.Append('\t');
                else if (word == "u" && int.TryParse(number, out int code)) { text.Append((char)code); if (i + 1 < value.Length && value[i + 1] == '?') i++; }
            }
            return text.ToString().Trim();
        }
    }
}
