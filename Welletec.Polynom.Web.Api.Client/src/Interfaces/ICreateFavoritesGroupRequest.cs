/*
 * Request contract for creating a favorites group, serialized through the registered
 * CreateFavoritesGroupRequest class.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания группы избранного
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateFavoritesGroupRequest))]
public interface ICreateFavoritesGroupRequest : IWebApiRequest
{
    /// <summary>
    /// Named Parent rather than ParentGroup as in the other group creation requests, and holds only
    /// an identifier.
    /// </summary>
    IIdentifiableObject Parent { get; set; }
    string Name { get; set; }
}
