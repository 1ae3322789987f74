/*
 * Requests that concepts be added to a link instance. One LinkInstance reference is paired with a
 * list of concept references, so several concepts can be attached in a single call.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос добавления понятий к экземпляру связи
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AddConceptsRequest))]
public interface IAddConceptsRequest : IWebApiRequest
{
    IIdentifiableObject LinkInstance { get; set; }
    List<IIdentifiableObject> Concepts { get; set; }
}
