/*
 * Request contract for removing several property definitions in the context of one link instance.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс-обертка для входного параметра метода вебапи ActionInvoker/deleteLinks
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DeletePropertiesRequest))]
public interface IDeletePropertiesRequest : IWebApiRequest
{
    /// <summary>
    /// Definitions to remove, given as identifiers.
    /// </summary>
    List<IIdentifiableObject> PropertyDefinitions { get; set; }
    /// <summary>
    /// Non-nullable here, unlike LinkInstance in the concept deletion request.
    /// </summary>
    IIdentifiableObject LinkInstance { get; set; }
}
