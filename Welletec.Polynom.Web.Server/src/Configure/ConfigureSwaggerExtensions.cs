using Welletec.Polynom.Web.Administrator.Api;
using Welletec.Polynom.Web.Api.Client;
using ConfigureDataExtensions = Welletec.Polynom.Web.Api.Client.PolynomApiClientServiceCollectionExtensions;
using Welletec.Polynom.Web.Api.V1;
using Welletec.Polynom.Web.Env;

using Asp.Versioning.ApiExplorer;

using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Options;
using Microsoft.Net.Http.Headers;
using Microsoft.OpenApi.Models;

using Swashbuckle.AspNetCore.SwaggerGen;
using Swashbuckle.AspNetCore.SwaggerUI;

using System.Collections.Generic;
using System.Text;

namespace Welletec.Polynom.Web.Server.Configure
{
    /// <summary>
    /// Расширения настройки сервиса автоматического создания документации API - Swagger/OpenApi/Swashbuckle.
    /// </summary>
    internal static class ConfigureSwaggerExtensions
    {
        /// <summary>
        /// Наименование приложения для документации API.
        /// </summary>
        private const string AppTitle = "Polynom Web API";
        /// <summary>
        /// Версия клиента.
        /// </summary>
        private const string AppVersion = "1.0.0";

        /// <summary>
        /// Получить путь до файла XML комментариев.
        /// </summary>
        /// <param name="type">Тип для поиска сборки с файлом комментариев XML.</param>
        /// <param name="baseDirectory">Путь к каталогу сервера с файлами комментариев XML.</param>
        /// <returns>Полный путь к файлу.</returns>
        /// <exception cref="ArgumentNullException">Если <paramref name="type"/> равно <c>null</c>.</exception>
        private static string GetXmlCommentsFilePath(string baseDirectory, Type type)
        {
            // Only the assembly name matters: the XML file is expected as "<AssemblyName>.xml" in
            // the given folder.
            if (type is null)
                throw new ArgumentNullException(nameof(type));

            // Получить сборку из-за которых зарегистрирован путь запроса API запроса.
            var assembly = type.Assembly;

            // Определить корневой каталог для библиотеки из-за которой зарегистрирован путь запроса API запроса.
            return Path.Combine(baseDirectory, $"{assembly.GetName().Name}.xml");
        }

        /// <summary>
        /// Конфигурация сервиса автоматического создания документации API - Swagger/OpenApi/Swashbuckle.
        /// </summary>
        /// <param name="services">Служба коллекции дескрипторов сервиса.</param>
        public static void ConfigureSwagger(this IServiceCollection services)
        {
            // Registered separately so SwaggerDoc entries are built from the version provider
            // resolved out of DI.
            services.AddTransient<IConfigureOptions<SwaggerGenOptions>, ConfigureSwaggerOptions>();

            services.AddSwaggerGen(options =>
            {
                // IncludeXmlComments needs these files at startup, so each assembly's XML
                // documentation must be published next to the server binaries.
                var filePath = GetXmlCommentsFilePath(AppContext.BaseDirectory, typeof(AdministratorApiExtensions));
                options.IncludeXmlComments(filePath);

                filePath = GetXmlCommentsFilePath(AppContext.BaseDirectory, typeof(ConfigureDataExtensions));
                options.IncludeXmlComments(filePath);

                filePath = GetXmlCommentsFilePath(AppContext.BaseDirectory, typeof(WebApiV1Extensions));
                options.IncludeXmlComments(filePath);

                // Plugin documentation files are added alongside the built-in assemblies'
                // comments.
                var pluginDocFiles = ConfigurePluginsExtensions.GetPluginDocumentNames();

                foreach (var pluginDocFile in pluginDocFiles)
                    options.IncludeXmlComments(pluginDocFile);

                options.DescribeAllParametersInCamelCase();

                // Makes Optional<T> appear in the schema as T itself instead of a wrapper object.
                options.SchemaFilter<OptionalSchemaFilter>();

                // Operation ids take the form "Controller.Action", so two actions with the same
                // name on one controller give duplicate ids.
                options.CustomOperationIds(e => $"{e.ActionDescriptor.RouteValues["controller"]}.{e.ActionDescriptor.RouteValues["action"]}");

                var stringBuilder = new StringBuilder();
                // This text is shown in the authorize dialog of the documentation UI.
                stringBuilder.AppendLine("Используется JWT авторизация с использованием схемы Bearer.\r\n\r\n");
                stringBuilder.AppendLine("Введите следующее значение: 'Bearer [пробел] [ваш токен доступа]\r\n\r\n");
                stringBuilder.AppendLine("Например: 'Bearer eyJhbGciOiJIUzI1NiIsInR5cCI6IkpXVCJ9...");

                // Declared as an ApiKey in the Authorization header, so the UI sends the value
                // exactly as typed, "Bearer " prefix included.
                options.AddSecurityDefinition("Bearer", new OpenApiSecurityScheme
                {
                    Description = stringBuilder.ToString(),
                    Name = HeaderNames.Authorization,
                    In = ParameterLocation.Header,
                    Type = SecuritySchemeType.ApiKey,
                    Scheme = "Bearer"
                });

                // Applied to every operation; the empty scope list suits a scheme without scopes.
                options.AddSecurityRequirement(new OpenApiSecurityRequirement
                {
                    {
                        new OpenApiSecurityScheme
                        {
                            // The Id must equal the name given to AddSecurityDefinition, otherwise
                            // the reference cannot be resolved.
                            Reference = new OpenApiReference
                            {
                                Type = ReferenceType.SecurityScheme,
                                Id = "Bearer"
                            },
                            Scheme = "Bearer",
                            Name = "Bearer",
                            In = ParameterLocation.Header
                        },
                        new List<string>()
                    }
                });
            });
        }

        /// <summary>
        /// Настроить интерфейс пользователя для Консули Swagger/OpenApi.
        /// </summary>
        /// <param name="options">Параметры настройки пользовательского интерфейса Swagger.</param>
        /// <param name="provider">Поставщик дескрипторов версий API, обнаруженных в приложении.</param>
        public static void ConfigureSwaggerUi(
            this SwaggerUIOptions options,
            IApiVersionDescriptionProvider provider)
        {
            // Создать страницу Swagger/OpenApi для каждой версии API.
            foreach (var description in provider.ApiVersionDescriptions)
                options.SwaggerEndpoint($"/swagger/{description.GroupName}/swagger.json",
                    $"Polynom {description.GroupName.ToLower()}");

            // The "administrator" and "root" endpoints must match the document names registered in
            // ConfigureSwaggerOptions.Configure.
            options.SwaggerEndpoint($"/swagger/administrator/swagger.json", "Administrator");

            options.SwaggerEndpoint($"/swagger/root/swagger.json", "Root");


            // Установить в качестве префикса пути.
            options.RoutePrefix = "api";
            // Установить наименование приложения.
            options.DocumentTitle = AppTitle;
            // Установить глубину выполнения всех моделей данных.
            options.DefaultModelExpandDepth(0);
            // Установить отображения моделей данных.
            options.DefaultModelRendering(ModelRendering.Model);
            // Установить глубину выполнения каждой модели данных.
            options.DefaultModelsExpandDepth(0);
            // Установить стиль документи API.
            options.DocExpansion(DocExpansion.None);
            // Показать продолжительность ответа на API запрос.
            options.DisplayRequestDuration();
        }
    }

    /// <summary>
    /// Конфигурация параметров генерации Swagger/OpenApi.
    /// </summary>
    internal class ConfigureSwaggerOptions : IConfigureOptions<SwaggerGenOptions>
    {
        private readonly IApiVersionDescriptionProvider _provider;

        /// <summary>
        /// Инициализация нового экземпляра <see cref="ConfigureSwaggerOptions"/> класса.
        /// </summary>
        /// <param name="provider"></param>
        public ConfigureSwaggerOptions(IApiVersionDescriptionProvider provider)
        {
            // The provider lists the version groups discovered in the application.
            _provider = provider;
        }

        /// <summary>
        /// Adds one document per discovered API version group, then the fixed "administrator" and
        /// "root" documents.
        /// </summary>
        public void Configure(SwaggerGenOptions options)
        {
            // Добавить документацию для каждой версии API.
            foreach (var description in _provider.ApiVersionDescriptions)
                options.SwaggerDoc(description.GroupName, CreateInfoForPolynomApiVersion(description));

            options.SwaggerDoc("administrator", CreateInfoForAdministratorApi());
            options.SwaggerDoc("root", CreateInfoForRootApi());
        }

        /// <summary>
        /// Создание данных для документации Swagger/OpenApi для указанной версии Web API Polynom.
        /// </summary>
        /// <param name="description">Описание версии API.</param>
        /// <returns>Объект данных документации Swagger/OpenApi.</returns>
        private OpenApiInfo CreateInfoForPolynomApiVersion(ApiVersionDescription description)
        {
            var info = new OpenApiInfo
            {
                Title = "Polynom Web API",
                Description = WebServerEnvironment.ProductName,
                Version = WebServerEnvironment.BuildVersion
            };

            // For a deprecated version the note is appended directly after the product name, with
            // no separator.
            if (description.IsDeprecated)
            {
                info.Description += "This API version has been deprecated.";
            }

            return info;
        }

        /// <summary>
        /// Создание данных для документации Swagger/OpenApi для Administrator Web API.
        /// </summary>
        /// <returns>Объект данных документации Swagger/OpenApi.</returns>
        private OpenApiInfo CreateInfoForAdministratorApi()
        {
            return new OpenApiInfo
            {
                Title = "Administrator Web API",
                Description = WebServerEnvironment.ProductName,
                Version = WebServerEnvironment.BuildVersion
            };
        }

        /// <summary>
        /// Создание данных для документации Swagger/OpenApi для Root Web API.
        /// </summary>
        /// <returns>Объект данных документации Swagger/OpenApi.</returns>
        private OpenApiInfo CreateInfoForRootApi()
        {
            return new OpenApiInfo
            {
                Title = "Root Web API",
                Description = WebServerEnvironment.ProductName,
                Version = WebServerEnvironment.BuildVersion
            };
        }
    }

    /// <summary>
    /// Replaces the schema of Optional&lt;T&gt; with the schema of T and marks the description as
    /// optional.
    /// </summary>
    public class OptionalSchemaFilter : ISchemaFilter
    {
        public void Apply(OpenApiSchema schema, SchemaFilterContext context)
        {
            Type type = context.Type;
            // Every type that is not Optional<T> keeps the schema it was generated with.
            if (!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(Optional<>))
            {
                return;
            }

            Type innerType = type.GetGenericArguments()[0];
            OpenApiSchema innerTypeSchema = context.SchemaGenerator.GenerateSchema(innerType, context.SchemaRepository);

            schema.Type = innerTypeSchema.Type;
            schema.Format = innerTypeSchema.Format;
            schema.Enum = innerTypeSchema.Enum;
            schema.Items = innerTypeSchema.Items;
            schema.Properties = innerTypeSchema.Properties;
            schema.Required = innerTypeSchema.Required;
            schema.Reference = innerTypeSchema.Reference;
            schema.AllOf = innerTypeSchema.AllOf;
            schema.AnyOf = innerTypeSchema.AnyOf;
            schema.OneOf = innerTypeSchema.OneOf;
            schema.Not = innerTypeSchema.Not;
            schema.AdditionalProperties = innerTypeSchema.AdditionalProperties;
            // Keeps a description already set on the property and takes the inner one only when it
            // is null.
            schema.Description ??= innerTypeSchema.Description;
            schema.Default = innerTypeSchema.Default;
            schema.Example = innerTypeSchema.Example;

            // Trim stops a leading space when both descriptions were empty.
            schema.Description = (schema.Description + " (опциональное значение)").Trim();
        }
    }
}
