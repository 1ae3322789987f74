using System.Globalization;
using System.Resources;

namespace Welletec.Polynom.Web.Api.Plugins.AspNetCore.Resources;

/// <summary>
/// Messages of the request validation. Each property reads the string of the same name from
/// AspNetCoreErrorStrings.resx for <see cref="Culture"/>, or the current UI culture when it is not set.
/// </summary>
public static class AspNetCoreErrorStrings
{
    private static ResourceManager _resourceManager;

    public static ResourceManager ResourceManager =>
        _resourceManager ??= new ResourceManager("Welletec.Polynom.Web.Api.Plugins.AspNetCore.Resources.AspNetCoreErrorStrings", typeof(AspNetCoreErrorStrings).Assembly);

    public static CultureInfo Culture { get; set; }

    private static string Get(string name) => ResourceManager.GetString(name, Culture);

    public static string RequestCannotBeNull => Get(nameof(RequestCannotBeNull));
    public static string RequestCannotBeProcessed => Get(nameof(RequestCannotBeProcessed));
    public static string ValidationErrorOccurred => Get(nameof(ValidationErrorOccurred));
}
