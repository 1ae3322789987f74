/*
 * Model of an import favorites node, adding access, icon and parent details to ApplicableObject.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IImportFavoritesNode" />
public class ImportFavoritesNode : ApplicableObject, IImportFavoritesNode
{
    public bool IsSystemObject { get; set; }
    public AccessRights AccessRight { get; set; }
    public int IconCode { get; set; }
    /// <summary>
    /// Nullable, so a node may carry no icon color.
    /// </summary>
    public int? IconColor { get; set; }
    public IIdentifiableObject? Parent { get; set; }
}
