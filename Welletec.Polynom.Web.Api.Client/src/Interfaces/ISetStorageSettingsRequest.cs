using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Interface of set the storage settings request.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetStorageSettingsRequest))]
public interface ISetStorageSettingsRequest : IWebApiRequest
{
    /// <summary>
    /// New storage parameter value optionally required enum for duplicate naming parameter value.
    /// </summary>
    Optional<CanDo> AllowDuplicateNames { get; set; }
}
