using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Interface of set override setting to structure item request.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetOverrideSettingRequest))]
public interface ISetOverrideSettingRequest
{
    /// <summary>
    /// Indicator that structure items have a original property.
    /// </summary>
    bool IsOverridden { get; set; }

    /// <summary>
    /// The structure of property or property structure item.
    /// </summary>
    IIdentifiableObject? StructureItem { get; set; }
}
