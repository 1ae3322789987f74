/*
 * General batch deletion request made of one list of identifiers; the element variant extends it
 * with a viewpoint flag.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс-обертка для входного параметра метода вебапи ActionInvoker/deleteManyClassifiableGroups|deleteManyElements|deleteManyMeasureUnits|deleteManyProperties
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DeleteManyRequest))]
public interface IDeleteManyRequest : IWebApiRequest
{
    /// <summary>
    /// Each entry names one object to delete.
    /// </summary>
    List<IIdentifiableObject> Identifiers { get; set; }
}
