/*
 * Adds a viewpoint flag to the batch deletion request and inherits its identifier list.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Соответствует входному контракту метода вебапи ActionInvoker/deleteManyElements
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DeleteManyElementsRequest))]
public interface IDeleteManyElementsRequest : IDeleteManyRequest
{
    /// <summary>
    /// Pairs with DeletedViewpoints in the batch element deletion response.
    /// </summary>
    bool DeleteWithViewpoints { get; set; }
}
