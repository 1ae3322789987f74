using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// The storage repositoery information object.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(StorageDefinition))]
public interface IStorageDefinition
{
    /// <summary>
    /// The storage repository name.
    /// </summary>
    string DisplayName { get; set; }

    /// <summary>
    /// The storage repository identifier.
    /// </summary>
    Guid StorageId { get; set; }
}
