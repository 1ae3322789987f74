/*
 * Sets up MVC controllers. It gives the MVC and the minimal-API JSON options the same serializer
 * settings, and adds kebab-case route conventions, an interface model binder, and XML and
 * plain-text formatters. It also makes the controllers in the administrator and V1 API assemblies,
 * and those in any plugin assemblies, discoverable as application parts.
 */
using Welletec.Polynom.Web.Administrator.Api;
using Welletec.Polynom.Web.Api.Client.Json;
using Welletec.Polynom.Web.Api.V1;
using Welletec.Polynom.Web.Api.Helpers.Kebab;
using Welletec.Polynom.Web.Server.Configure.Json;
using Welletec.Polynom.Web.Server.Formatters;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace Welletec.Polynom.Web.Server.Configure
{
	public static class ConfigureControllersExtensions
	{
		public static void ConfigureControllers(this IServiceCollection services)
		{
			services.Configure<JsonOptions>(options =>
			{
				PolynomJsonOptions.SetJsonSerializerOptions(options.JsonSerializerOptions);
			});

			// This second JsonOptions type is the one used by minimal APIs and Results. Without
			// it, those responses would keep the default serializer settings.
			services.Configure<Microsoft.AspNetCore.Http.Json.JsonOptions>(options =>
			{
				PolynomJsonOptions.SetJsonSerializerOptions(options.SerializerOptions);
			});

			var administratorAssembly = typeof(AdministratorApiExtensions).Assembly;
			var administratorControllerPart = new AssemblyPart(administratorAssembly);

			var webApiV1Assembly = typeof(WebApiV1Extensions).Assembly;
			var webApiV1ControllerPart = new AssemblyPart(webApiV1Assembly);

			services.AddControllers(options =>
			{
				options.Conventions.Add(new RouteTokenTransformerConvention(new KebabCaseRouteTokenTransformer()));
				options.Conventions.Add(new KebabCaseRouteTokenActionModelConvention());

				// Inserted at index 0 so it is asked before the built-in providers. MVC uses the
				// first provider that returns a binder.
				options.ModelBinderProviders.Insert(0, new InterfaceModelBinderProvider());

				options.InputFormatters.Add(new ApplicationXmlInputFormatter());
				options.OutputFormatters.Add(new ApplicationXmlOutputFormatter());
	
				options.InputFormatters.Add(new TextPlainInputFormatter());
				options.OutputFormatters.Add(new TextPlainOutputFormatter());
            })
				.ConfigureApplicationPartManager(apm =>
				{
					apm.ApplicationParts.Add(administratorControllerPart);
					apm.ApplicationParts.Add(webApiV1ControllerPart);
                    // The part-manager callback runs right away inside this call, so plugin
                    // registrars add their services to the same collection while it is still being
                    // built.
                    apm.ConfigurePlugins(services);
				});
		}
	}
}
