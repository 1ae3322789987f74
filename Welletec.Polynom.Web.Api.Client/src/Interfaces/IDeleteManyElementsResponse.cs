/*
 * Batch element deletion response that extends the general one with the viewpoints deleted along
 * with the elements.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Соответствует выходному контракту метода вебапи ActionInvoker/deleteManyElements
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DeleteManyElementsResponse))]
public interface IDeleteManyElementsResponse : IDeleteManyResponse
{
    /// <summary>
    /// Filled in beside the denied and not-found lists inherited from IDeleteManyResponse.
    /// </summary>
    List<IIdentifiableObject> DeletedViewpoints { get; set; }
}
