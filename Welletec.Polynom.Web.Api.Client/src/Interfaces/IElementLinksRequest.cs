/*
 * Base request for tree data of an element's links, carrying the element id, an optional filter
 * text, tree options and paging.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Запрос на получение элемента древовидной структуры для варианта изделий и вхождений.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ElementLinksRequest))]
public interface IElementLinksRequest : IWebApiRequest
{
    int ElementId { get; set; }
    /// <summary>
    /// Optional; null leaves the filter text unset.
    /// </summary>
    string? FilterString { get; set; }
    ElementLinksTreeOptions Options { get; set; }
    /// <summary>
    /// Page number and page size together choose which slice of results comes back.
    /// </summary>
    int PageNumber { get; set; }
    int PageSize { get; set; }
    TreeFilterOptions FilterOptions { get; set; }
}
