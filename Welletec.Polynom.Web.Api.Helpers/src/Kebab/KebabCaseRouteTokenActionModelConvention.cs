using Microsoft.AspNetCore.Mvc.ApplicationModels;

namespace Welletec.Polynom.Web.Api.Helpers.Kebab;

/// <summary>
/// Writes the fixed parts of the actions' route templates in kebab case, so [HttpPost("GetById")]
/// answers at "get-by-id"; parts with parameters or tokens stay as they are.
/// </summary>
public class KebabCaseRouteTokenActionModelConvention : IActionModelConvention
{
    public void Apply(ActionModel action)
    {
        foreach (var selector in action.Selectors)
        {
            var route = selector.AttributeRouteModel;
            if (route?.Template == null)
            {
                continue;
            }

            route.Template = string.Join('/', route.Template.Split('/')
                .Select(part => part.Contains('{') || part.Contains('[')
                    ? part
                    : KebabCaseRouteTokenTransformer.ToKebabCase(part)));
        }
    }
}
