/*
 * Request contract for removing the links of one element, at a given link definition end, to a
 * list of other elements.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс-обертка для входного параметра метода вебапи ActionInvoker/deleteLinks
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DeleteLinksRequest))]
public interface IDeleteLinksRequest : IWebApiRequest
{
    /// <summary>
    /// Source element of the links.
    /// </summary>
    IIdentifiableObject Element { get; set; }
    IIdentifiableObject LinkDefinitionEnd { get; set; }
    /// <summary>
    /// The target elements, each given as an identifier.
    /// </summary>
    List<IIdentifiableObject> ElementToLinks { get; set; }
}
