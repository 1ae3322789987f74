using Welletec.Polynom.Web.Api.Client.Json;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ModelBinding;

using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Server.Configure.Json
{
    /// <inheritdoc />
    public class InterfaceFormBodyModelBinder : IModelBinder
    {
        /// <summary>
        /// Получить тип экземпляра для передачи интерфейса.
        /// </summary>
        /// <param name="type">Тип интерфейса.</param>
        /// <returns>Тип экземпляра для интерфейса.</returns>
        private Type? GetTypeForInstance(Type type)
        {
            // Uses the first Type argument of the first JsonDerivedTypeAttribute found; null when
            // the type has none.
            return type.CustomAttributes
                 .Where(i => i.AttributeType == typeof(JsonDerivedTypeAttribute))
                 .SelectMany(i => i.ConstructorArguments)
                 .Where(i => i.ArgumentType == typeof(Type))
                 .Select(i => i.Value)
                 .Cast<Type?>()
                 .FirstOrDefault();
        }

        /// <summary>
        /// Проверить наличия атрибута <see cref="JsonIgnoreAttribute"/> для свойства.
        /// </summary>
        /// <param name="propertyInfo">Информация о свойстве.</param>
        /// <returns>Если возвращается значение <see langword="true"/>,
        /// то свойство должно быть пропущено при десериализации.</returns>
        public bool IgnoreProperty(PropertyInfo propertyInfo)
        {
            // Свойство только для чтения.
            if (!propertyInfo.CanWrite)
                return true;

            // Явно указано, что необходимо пренебрежение для свойства.
            var attributeJsonIgnore = propertyInfo.GetCustomAttribute<JsonIgnoreAttribute>();
            if (attributeJsonIgnore != null)
                return true;

            return false;
        }

        /// <inheritdoc />
        [RequiresDynamicCode("The native code for an object might not be available dynamically.")]
        [RequiresUnreferencedCode("If some of the public properties of TValue are not referenced, they may be trim" +
                                        " when the application is published.")]
        public async Task BindModelAsync(ModelBindingContext context)
        {
            // Binds the body as JSON with the shared Polynom options.
            if (context is null)
                throw new ArgumentNullException(nameof(context));

            // Check the value sent in
            var request = context.HttpContext.Request;
            // Only an explicit zero length fails early; an unknown length (null) still goes on to
            // deserialization.
            if (request.ContentLength == 0)
            {
                context.Result = ModelBindingResult.Failed();
                return;
            }

            // Allows using several time the stream in ASP.Net Core
            request.EnableBuffering();
            // Set to the begin
            request.Body.Position = 0;
            // Buffering and rewinding let the body be read again after another reader has already
            // used it.
            try
            {
                // Deserializes into the declared model type; a literal JSON null yields a
                // successful bind with a null value.
                var result = await JsonSerializer.DeserializeAsync(request.Body, context.ModelType,
                    PolynomJsonOptions.Options);
                // Success
                context.Result = ModelBindingResult.Success(result);
            }
            catch (JsonException ex)
            {
                // Malformed JSON becomes a model-state error instead of an exception; other
                // exceptions still propagate.
                context.ModelState.TryAddModelError(context.ModelName, ex, context.ModelMetadata);
                context.Result = ModelBindingResult.Failed();
            }
        }
    }
}
