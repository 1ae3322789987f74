/*
 * Request contract for creating an element, serialized through the registered CreateElementRequest
 * class; the with-values request extends it.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания элемента
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateElementRequest))]
public interface ICreateElementRequest : IWebApiRequest
{
    /// <summary>
    /// Identifier of the group that will hold the element.
    /// </summary>
    IIdentifiableObject ParentGroup { get; set; }
    string Name { get; set; }
}
