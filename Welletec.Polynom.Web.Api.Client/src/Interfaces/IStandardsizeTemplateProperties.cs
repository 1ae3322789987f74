using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Interface of standardsize template properties object.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(StandardsizeTemplateProperties))]
public interface IStandardsizeTemplateProperties : IIdentifiableObject
{
    /// <summary>
    /// Flag of value selection property for the standard designation template.
    /// </summary>
    bool IsEnabled { get; set; }

    /// <summary>
    /// Property value prefix in the standard designation template.
    /// </summary>
    string? Prefix { get; set; }

    /// <summary>
    /// Reference the unit of measurement object.
    /// </summary>
    IIdentifiableObject? Unit { get; set; }
}
