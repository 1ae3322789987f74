using Welletec.Polynom.Export.Services;
using Welletec.Polynom.Web.Api.Plugins.Core;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;

namespace Welletec.Polynom.Export;

/// <summary>
/// Registers the export plugin's services.
/// </summary>
public class ServiceRegistrar : IPluginServiceRegistrar
{
    /// <inheritdoc />
    public void RegisterServices(IServiceCollection services)
    {
        // One cache, storage and service for the whole server: the file lists cached for a user's
        // folder and the running exports of each session are shared between requests.
        services.AddSingleton<ExportDataCache>();
        services.AddSingleton<ExportObjectIdGenerator>();
        services.AddSingleton<ExportFileStorage>();
        services.AddSingleton<ExportService>();

        services.AddValidatorsFromAssembly(typeof(ServiceRegistrar).Assembly);
    }
}
