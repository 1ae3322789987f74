/*
 * Registers this assembly's validators with dependency injection and exposes a shared maximum
 * string length of 2000.
 */
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;

namespace Welletec.Polynom.Web.Api.Data.Validation;

public static class ValidationConfigureExtensions
{
    public const int MaxStringSize = 2000;

    public static void ConfigureValidation(this IServiceCollection services)
    {
        // Scans the assembly holding this class, so every AbstractValidator subclass defined in it
        // is registered without being listed by hand.
        services.AddValidatorsFromAssembly(typeof(ValidationConfigureExtensions).Assembly);
    }
}
