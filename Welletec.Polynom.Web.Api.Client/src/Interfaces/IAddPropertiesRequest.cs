/*
 * Requests that property definitions be added to a link instance. One LinkInstance reference is
 * paired with a list of property definition references, so several can be added at once.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос добавления свойств к экземпляру связи
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AddPropertiesRequest))]
public interface IAddPropertiesRequest : IWebApiRequest
{
    IIdentifiableObject LinkInstance { get; set; }
    List<IIdentifiableObject> PropertyDefinitions { get; set; }
}
