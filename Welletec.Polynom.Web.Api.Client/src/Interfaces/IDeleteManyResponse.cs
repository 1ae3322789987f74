/*
 * Batch deletion result that reports, as two separate lists, which objects were refused and which
 * were not found.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс - обертка для выходного параметра метода Вебапи ActionInvoker/deleteManyClassifiableGroups|deleteManyElements|deleteManyMeasureUnits|deleteManyProperties
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DeleteManyResponse))]
public interface IDeleteManyResponse
{
    /// <summary>
    /// Refused objects come back as named objects.
    /// </summary>
    List<INamedObject> ObjectsDeleteDenied { get; set; }
    /// <summary>
    /// Missing objects come back as bare identifiers.
    /// </summary>
    List<IIdentifiableObject> ObjectsNotFound { get; set; }
}
