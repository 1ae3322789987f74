/*
 * Result of a favorites import: imported and total counts of elements and groups, plus the
 * imported nodes and messages.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IImportFavoritesResponse" />
public class ImportFavoritesResponse : IImportFavoritesResponse
{
    /// <summary>
    /// Pairs with TotalElements, as GroupsImported pairs with TotalGroups; nothing here keeps an
    /// imported count at or below its total.
    /// </summary>
    public int ElementsImported { get; set; }
    public int GroupsImported { get; set; }
    /// <summary>
    /// Both lists start empty, never null.
    /// </summary>
    public List<IImportFavoritesNode> ImportedNodes { get; set; } = new();
    public List<string> ImportMessages { get; set; } = new();
    public int TotalElements { get; set; }
    public int TotalGroups { get; set; }
}
