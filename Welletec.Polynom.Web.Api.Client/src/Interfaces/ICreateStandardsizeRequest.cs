/*
 * Request contract for creating a standard size by nesting a full element-with-values creation
 * request and naming an assortment.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания типоразмера
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateStandardsizeRequest))]
public interface ICreateStandardsizeRequest : IWebApiRequest
{
    /// <summary>
    /// Spelled StandartsizeValue; it carries the element's parent group, name and property values.
    /// </summary>
    ICreateElementWithValuesRequest StandartsizeValue { get; set; }
    IIdentifiableObject Assortment { get; set; }
}
