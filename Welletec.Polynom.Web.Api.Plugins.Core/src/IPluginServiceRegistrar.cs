using Microsoft.Extensions.DependencyInjection;

namespace Welletec.Polynom.Web.Api.Plugins.Core;

/// <summary>
/// Registers a plugin's own services. The server creates every non-abstract implementation it
/// finds in a plugin assembly and calls it once at start-up.
/// </summary>
public interface IPluginServiceRegistrar
{
    void RegisterServices(IServiceCollection services);
}
