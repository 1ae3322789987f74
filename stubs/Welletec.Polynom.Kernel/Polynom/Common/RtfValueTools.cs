// Stand-in for the catalogue engine: reads the text of an RTF value. Not the real engine.
using System.Text;

namespace Welletec.Polynom.Common
{
    public static class RtfValueTools
    {
        /// <summary>
        /// The text of the RTF: control words, control symbols and groups that hold no text (font and colour
        /// tables, pictures, hidden destinations) are dropped; \par and \line become line breaks.
        /// </summary>
        public static string ToPlainText(string rtf)
        {
            if (string.IsNullOrEmpty(rtf) || !rtf.TrimStart().StartsWith(@"{\rtf", StringComparison.Ordinal))
            {
                return rtf;
            }

            var text = new StringBuilder();
            var skipDepth = new Stack<bool>();
            var skipping = false;
            for (var i = 0; i < rtf.Length; i++)
            {
                var c = rtf[i];
                switch (c)
                {
                    case '{':
                        skipDepth.Push(skipping);
                        break;
                    case '}':
                        skipping = skipDepth.Count > 0 && skipDepth.Pop();
                        break;
                    case '\\':
                        i = ReadControl(rtf, i, text, ref skipping);
                        break;
                    case '\r':
                    case '\n':
                        break;
                    default:
                        if (!skipping)
                        {
                            text.Append(c);
                        }

                        break;
                }
            }

            return text.ToString().TrimEnd();
        }

        private static int ReadControl(string rtf, int start, StringBuilder text, ref bool skipping)
        {
            var i = start + 1;
            if (i >= rtf.Length)
            {
                return i;
            }

            var c = rtf[i];
            if (c is '\\' or '{' or '}')
            {
                if (!skipping)
                {
                    text.Append(c);
                }

                return i;
            }

            if (c == '*')
            {
                skipping = true;
                return i;
            }

            if (c == '\'' && i + 2 < rtf.Length)
            {
                if (!skipping)
                {
                    text.Append((char)Convert.ToInt32(rtf.Substring(i + 1, 2), 16));
                }

                return i + 2;
            }

            var word = new StringBuilder();
            while (i < rtf.Length && char.IsLetter(rtf[i]))
            {
                word.Append(rtf[i++]);
            }

            while (i < rtf.Length && (char.IsDigit(rtf[i]) || rtf[i] == '-'))
            {
                i++;
            }

            if (i < rtf.Length && rtf[i] != ' ')
            {
                i--;
            }

            switch (word.ToString())
            {
                case "par":
                case "line":
                    if (!skipping)
                    {
                        text.Append(System.Environment.NewLine);
                    }

                    break;
                case "tab":
                    if (!skipping)
                    {
                        text.Append('\t');
                    }

                    break;
                case "fonttbl":
                case "colortbl":
                case "stylesheet":
                case "info":
                case "pict":
                    skipping = true;
                    break;
            }

            return i;
        }
    }
}
