/*
 * Serializes Optional<T> as its bare inner value. CanConvert accepts only constructed Optional<>
 * types, and CreateConverter builds a matching inner converter through reflection. Reading
 * deserializes T with the same options and wraps it; writing emits only Value.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Json.Converters
{
    /// <summary>
    /// Converts <see cref="Optional{T}"/> value
    /// </summary>
    public class OptionalConverter : JsonConverterFactory
    {
        /// <inheritdoc/>
        public override bool CanConvert(Type typeToConvert)
        {
            if (!typeToConvert.IsGenericType)
                return false;

            if (typeToConvert.GetGenericTypeDefinition() != typeof(Optional<>))
                return false;

            return true;
        }

        /// <inheritdoc/>
        public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options)
        {
            // For Optional<int>, valueType is int, and the factory creates an
            // OptionalConverterInner<int> through its public parameterless constructor.
            Type valueType = typeToConvert.GetGenericArguments()[0];
            
            return (JsonConverter)Activator.CreateInstance(
                typeof(OptionalConverterInner<>).MakeGenericType(new Type[] { valueType }), 
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public, 
                null, 
                null, 
                null)!;
        }

        private class OptionalConverterInner<T> : JsonConverter<Optional<T>>
        {
            public override Optional<T> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            {
                // Deserialize consumes the whole value at the reader's position, so nested objects
                // use the shared resolver and converters.
                var value = JsonSerializer.Deserialize<T>(ref reader, options);
                return new Optional<T>(value);
            }

            public override void Write(Utf8JsonWriter writer, Optional<T> value, JsonSerializerOptions options)
            {
                // Only Value is written, through the shared options, so T's own converters still
                // apply.
                JsonSerializer.Serialize(writer, value.Value, options);
            }
        }
    }
}
