/*
 * Requests that an assortment instance be created. The element data with its values is nested as
 * ICreateElementWithValuesRequest. Three identifiers name the assortment, the material and the
 * standard size that the instance combines.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания экземпляра сортамента
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateAssortmentInstanceRequest))]
public interface ICreateAssortmentInstanceRequest : IWebApiRequest
{
    ICreateElementWithValuesRequest AssortmentInstanceData { get; set; }
    IIdentifiableObject Assortment { get; set; }
    IIdentifiableObject Material { get; set; }
    IIdentifiableObject StandardSize { get; set; }
}
