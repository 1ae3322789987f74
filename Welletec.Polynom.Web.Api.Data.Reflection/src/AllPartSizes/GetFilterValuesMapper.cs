using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.AllPartSizes;

/// <summary>
/// Builds the filter values response: the element factory, with the values its rows refer to in the response's containers.
/// </summary>
public static class GetFilterValuesMapper
{
    public static IGetFilterValuesResponse ToGetFilterValuesResponse(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactory source)
    {
        var result = new GetFilterValuesResponse();
        result.ElementFactory = source.ToElementFactory(result)!;
        return result;
    }
}
