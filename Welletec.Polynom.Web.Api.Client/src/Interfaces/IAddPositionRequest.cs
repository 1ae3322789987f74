/*
 * Requests that a position be added to a user. Identifier names the user and PositionIdentifier
 * names the position, both as object references.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос добавления должности пользователю
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AddPositionRequest))]
public interface IAddPositionRequest : IWebApiRequest
{
    IIdentifiableObject Identifier { get; set; }
    IIdentifiableObject PositionIdentifier { get; set; }
}
