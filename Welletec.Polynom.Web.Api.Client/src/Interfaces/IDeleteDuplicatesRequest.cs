/*
 * Request contract for the duplicate deletion call, built from a list of duplicate items that are
 * each flagged as checked or original.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс-обертка для входного параметра метода вебапи ActionInvoker/deleteDuplicates
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DeleteDuplicatesRequest))]
public interface IDeleteDuplicatesRequest : IWebApiRequest
{
    /// <summary>
    /// Each item carries its own IsChecked and IsOriginal flags.
    /// </summary>
    List<IDuplicateObjectItem> DuplicateItems { get; set; }
}
