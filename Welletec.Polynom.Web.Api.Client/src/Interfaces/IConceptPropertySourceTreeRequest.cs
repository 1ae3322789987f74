/*
 * Asks for the tree of data sources used when adding properties to a link. It combines tree
 * options with a filter mode and text, and asks for one page through PageNumber and PageSize.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Данные запроса дерева источников данных для параметров включения свойств в связь
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ConceptPropertySourceTreeRequest))]
public interface IConceptPropertySourceTreeRequest : IWebApiRequest
{
    ConceptPropertySourcesTreeOptions Options { get; set; }
    TreeFilterOptions FilterOptions { get; set; }
    string FilterString { get; set; }
    int PageNumber { get; set; }
    int PageSize { get; set; }
}
