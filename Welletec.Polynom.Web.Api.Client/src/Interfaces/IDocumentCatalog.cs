/*
 * A document catalog as sent through the web API: a classifiable catalog with an id, an entry flag
 * and an optional reference.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс представляет объект типа "Категория документов"
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DocumentCatalog))]
public interface IDocumentCatalog : IClassifiableCatalog, IHaveId
{
    /// <summary>
    /// Nullable, so an unset value stays null rather than false.
    /// </summary>
    bool? IsEntry { get; set; }
    IIdentifiableObject? Reference { get; set; }
}
