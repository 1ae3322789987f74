/*
 * Extends the plain document creation request with property values, so it also carries the parent
 * group and name; serialized through CreateDocumentWithValuesRequest.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания документа со значениями свойств
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateDocumentWithValuesRequest))]
public interface ICreateDocumentWithValuesRequest : ICreateDocumentRequest
{
    /// <summary>
    /// Nullable, unlike the two lists below, so a request may omit the value set.
    /// </summary>
    IAblePropertyValuesRequest? Values { get; set; }
    List<IPropertyValueItem> Properties { get; set; }
    List<IIdentifiableObject> AddedOwnConcepts { get; set; }
}
