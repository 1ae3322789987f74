/*
 * Request contract for creating an element catalog, serialized through the registered
 * CreateElementCatalogRequest class.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания каталога элементов
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateElementCatalogRequest))]
public interface ICreateElementCatalogRequest : IWebApiRequest
{
    /// <summary>
    /// Unlike the group requests, the catalog is tied to a reference object rather than a parent
    /// group.
    /// </summary>
    IIdentifiableObject Reference { get; set; }
    string Name { get; set; }
}
