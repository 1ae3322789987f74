// Stand-in for the catalogue engine: turns property values into the bytes they are kept as. Not the real engine.
using System.Text.Json;

namespace Welletec.Polynom.Common.Values
{
    public static class AbstractValueExtensions
    {
        /// <summary>
        /// The value's public properties, written as UTF-8 JSON.
        /// </summary>
        public static byte[] ToBytes(this IAbstractValue value)
        {
            return value == null ? [] : JsonSerializer.SerializeToUtf8Bytes(value, value.GetType());
        }
    }
}
