using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Interface of response to the request to get the storage settings.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(StorageSettingsResponse))]
public interface IStorageSettingsResponse
{
    /// <summary>
    /// Storage parameter value indicating whether duplicate naming is allowed.
    /// </summary>
    CanDo AllowDuplicateNames { get; set; }
}
