using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Classification.AllPartSizes;

namespace Welletec.Polynom.Web.Api.Data.Sources.Search;

public partial class SearchService
{
    /// <summary>
    /// The text of the property's value, written as the element factory tables write it.
    /// </summary>
    private static string GetValueText(IProperty property)
    {
        return property.Value.ValueToString();
    }
}
