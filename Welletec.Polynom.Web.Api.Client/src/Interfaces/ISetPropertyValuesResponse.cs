using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Interface of set the property values response.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetPropertyValuesResponse))]
public interface ISetPropertyValuesResponse : IWebApiResponse
{
    /// <summary>
    /// Enum of describes who owns not applied properties.
    /// </summary>
    Applicability Applicability { get; set; }

    /// <summary>
    /// Full name of object for which applicability is set.
    /// </summary>
    string Name { get; set; }
}
