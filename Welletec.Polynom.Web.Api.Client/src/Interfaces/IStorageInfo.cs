using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Interface of the storage repositoery information object.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(StorageInfo))]
public interface IStorageInfo
{
    /// <summary>
    /// The storage creation date.
    /// </summary>
    DateTime DateOfCreation { get; set; }

    /// <summary>
    /// The storage repository name.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// The storage repository identifier.
    /// </summary>
    Guid StorageId { get; set; }

    /// <summary>
    /// The storage repository version.
    /// </summary>
    string Version { get; set; }
}
