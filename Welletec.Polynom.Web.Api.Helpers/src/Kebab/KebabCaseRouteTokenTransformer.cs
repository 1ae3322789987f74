using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Routing;

namespace Welletec.Polynom.Web.Api.Helpers.Kebab;

/// <summary>
/// Writes route tokens in kebab case: "ElementGroup" becomes "element-group".
/// </summary>
public class KebabCaseRouteTokenTransformer : IOutboundParameterTransformer
{
    public string TransformOutbound(object value)
    {
        return value == null ? null : ToKebabCase(value.ToString());
    }

    public static string ToKebabCase(string value)
    {
        return Regex.Replace(value, "([a-z0-9])([A-Z])", "$1-$2").ToLowerInvariant();
    }
}
