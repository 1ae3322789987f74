using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Interface of standardsizes filter.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(StandardsizeFilter))]
public interface IStandardsizeFilter
{
    /// <summary>
    /// Source of standardsizes filter.
    /// </summary>
    FilterMode FilterMode { get; set; }

    /// <summary>
    /// Standardsize filter value.
    /// </summary>
    string? FilterString { get; set; }

    /// <summary>
    /// Flag of presence a modifier and instances of assortment.
    /// </summary>
    Optional<bool> HasAssortmentInstances { get; set; }

    /// <summary>
    /// Material object.
    /// </summary>
    IIdentifiableObject? Material { get; set; }
}
