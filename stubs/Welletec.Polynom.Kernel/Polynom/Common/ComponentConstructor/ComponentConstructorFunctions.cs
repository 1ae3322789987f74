// Stand-in for the catalogue engine: parsing of component-constructor location strings. Not the real engine.
namespace Welletec.Polynom.Common.ComponentConstructor
{
    /// <summary>
    /// Parses component-constructor location strings: the element factory's absolute code
    /// ("ef::" and the factory code) followed by ":prefix:id" per selected table row.
    /// </summary>
    public static class ComponentConstructorFunctions
    {
        private const string FactoryPrefix = "ef::";

        /// <summary>
        /// Splits the location into the factory code and the text of its rows; null when the string
        /// is not a constructor location.
        /// </summary>
        public static string[] GetCodeAndSubstringsInConstructorLocationString(string location)
        {
            if (string.IsNullOrEmpty(location) || !location.StartsWith(FactoryPrefix, StringComparison.Ordinal))
            {
                return null;
            }

            var rest = location.Substring(FactoryPrefix.Length);
            var separator = rest.IndexOf(':');
            return separator < 0 ? null : new[] { rest.Substring(0, separator), rest.Substring(separator + 1) };
        }

        /// <summary>
        /// True when the parsing gave both a factory code and row text.
        /// </summary>
        public static bool IsLocationParsingResultValid(string[] result)
        {
            return result != null && result.Length == 2 && result.All(part => !string.IsNullOrEmpty(part));
        }
    }
}
