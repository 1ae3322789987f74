/*
 * Builds the client's shared serializer settings: camelCase names read case-insensitively, nulls
 * omitted when writing, comments and trailing commas accepted, the polymorphic resolver, and the
 * Optional and DateTime converters.
 */
using Welletec.Polynom.Web.Api.Client.Json.Converters;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Json
{
    public static class PolynomJsonOptions
    {
        static JsonSerializerOptions? _options;
        /// <summary>
        /// Built on first access and reused after that.
        /// </summary>
        public static JsonSerializerOptions Options => _options ?? (_options = GetJsonSerializerOptions());

        public static JsonSerializerOptions GetJsonSerializerOptions()
        {
            return SetJsonSerializerOptions(new JsonSerializerOptions());
        }

        /// <summary>
        /// Changes the given instance and returns it; an options instance that has already been
        /// used for serialization is read-only and throws when changed.
        /// </summary>
        public static JsonSerializerOptions SetJsonSerializerOptions(this JsonSerializerOptions options)
        {
            options.PropertyNamingPolicy = JsonNamingPolicy.CamelCase;
            options.PropertyNameCaseInsensitive = true;
            options.DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull;
            options.ReadCommentHandling = JsonCommentHandling.Skip;
            options.AllowTrailingCommas = true;
            options.TypeInfoResolver = new PolymorphicTypeResolver();
            options.Converters.Add(new OptionalConverter());

            options.Converters.Add(new DateTimeConverter());
            return options;
        }
    }
}
