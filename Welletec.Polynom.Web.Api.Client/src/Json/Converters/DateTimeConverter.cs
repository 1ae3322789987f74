/*
 * Reads DateTime values from JSON strings using the current culture and keeping their kind, and
 * writes them in the "s" sortable pattern, without fractional seconds.
 */
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Json.Converters
{
    public class DateTimeConverter : JsonConverter<DateTime>
    {
        public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (DateTime.TryParse(reader.GetString(), CultureInfo.CurrentCulture, DateTimeStyles.RoundtripKind, out DateTime result))
                return result;

            // An unparsable string or a JSON null yields default(DateTime) instead of throwing.
            return default;
        }

        public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
        {
            writer.WriteStringValue(value.ToString("s"));
        }
    }
}
