/*
 * Sets an assortment's standard size designation template as a list of template property entries.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс UpdateStandardSizeTemplateRequest
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateStandardSizeTemplateRequest))]
public interface IUpdateStandardSizeTemplateRequest : IWebApiRequest
{
    /// <summary>
    /// A List keeps its element order through JSON, so entries arrive in the sequence they were
    /// added.
    /// </summary>
    List<IStandardsizeTemplateProperties> StandardsizeDesignationTemplate { get; set; }
    IIdentifiableObject Assortment { get; set; }
    /// <summary>
    /// RemoveLeadingPrefix is a plain boolean rather than Optional, so it always carries a value.
    /// </summary>
    bool RemoveLeadingPrefix { get; set; }
}
