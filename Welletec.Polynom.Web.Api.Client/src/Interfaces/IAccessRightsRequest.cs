/*
 * Asks for the access rights on a batch of objects, given by their identifiers, and takes the
 * common request members from IWebApiRequest.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос прав доступа к объектам
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AccessRightsRequest))]
public interface IAccessRightsRequest : IWebApiRequest
{
    List<IIdentifiableObject> Identifiers { get; set; }
}
