/*
 * Mirrors the column definition creation request with the same two identifiers, but does not
 * extend IWebApiRequest.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс, соответствующий входному параметру вебапи контроллера Action метода deleteTableColumnDefinition
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DeleteTableColumnDefinitionRequest))]
public interface IDeleteTableColumnDefinitionRequest
{
    /// <summary>
    /// Identifies the structure item side of the pair.
    /// </summary>
    IIdentifiableObject StructureItem { get; set; }
    IIdentifiableObject TableColumnDefinition { get; set; }
}
