/*
 * Adds property values, property items and own concepts to the element creation request, and
 * inherits its parent group and name.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания элемента со значениями свойств
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateElementWithValuesRequest))]
public interface ICreateElementWithValuesRequest : ICreateElementRequest
{
    /// <summary>
    /// Nullable, while the two lists below are declared non-nullable and are expected even when
    /// empty.
    /// </summary>
    IAblePropertyValuesRequest? Values { get; set; }
    List<IPropertyValueItem> Properties { get; set; }
    List<IIdentifiableObject> AddedOwnConcepts { get; set; }
}
