using Microsoft.Extensions.DependencyInjection;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models;

/// <summary>
/// Reflection configure extensions
/// </summary>
public static class ReflectionConfigureExtensions
{
    /// <summary>
    /// Configures reflection
    /// </summary>
    /// <param name="services">Services collection</param>
    public static void ConfigureReflection(this IServiceCollection services)
    {
    }
}
