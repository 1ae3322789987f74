/*
 * Registers the FluentValidation validators found in this plugin's assembly with the service
 * collection passed in through the plugin registrar interface.
 */
using Welletec.Polynom.Web.Api.Plugins.Core;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;

namespace Welletec.Polynom.ToolAssembly;

/// <summary>
/// Представляет регистратор сервисов.
/// </summary>
public class ServiceRegistrar : IPluginServiceRegistrar
{
    /// <inheritdoc />        
    public void RegisterServices(IServiceCollection services)
    {
        // Scanning this class's own assembly picks up validators such as the request validator, so
        // new ones need no separate registration line.
        services.AddValidatorsFromAssembly(typeof(ServiceRegistrar).Assembly);
    }
}
