/*
 * Request contract for creating a property definition. Unlike most requests here, it refers to its
 * group and measure entity by plain integer ids.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания определения свойства
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreatePropertyDefinitionRequest))]
public interface ICreatePropertyDefinitionRequest : IWebApiRequest
{
    int GroupId { get; set; }
    /// <summary>
    /// The property's data type is chosen through the IdentifiableObjectType enum.
    /// </summary>
    IdentifiableObjectType TypeId { get; set; }
    string Name { get; set; }
    string? Description { get; set; }
    string? Code { get; set; }
    /// <summary>
    /// Nullable, like Description and Code; the group id and the name are required.
    /// </summary>
    int? MeasureEntityId { get; set; }
}
