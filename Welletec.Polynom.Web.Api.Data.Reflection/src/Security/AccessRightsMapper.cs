/*
 * Derives an AccessRights value from the security of the catalog or group that governs an object.
 * Catalogs and groups are judged on their own settings. Elements, documents, viewpoints and
 * multi-cataloged items are judged through their owning group, and the IApiObject overload adds
 * owned documents and factory table rows to that list. Tree nodes are judged by their NodeObject,
 * and table rows by their owning API object. Anything unrecognized gets Read. Map stores the
 * result on a destination that carries an access right.
 */
#nullable enable
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class AccessRightsMapper
{
    /// <summary>
    /// Rights are ranked: permission to create and delete child items wins over write access, which
    /// wins over Read. For example, a group with WriteAccess true but no child permission yields
    /// Write.
    /// </summary>
    private static AccessRights GetAccess(IGroupWithSecurity group)
    {
        if (group.Security.CurrentUserCanCreateAndDeleteChildItems)
        {
            return AccessRights.CreatingAndDeletingSubordinateObjects;
        }

        return group.WriteAccess ? AccessRights.Write : AccessRights.Read;
    }

    /// <summary>
    /// Applies the same ranking as the group overload, using the catalog's own security.
    /// </summary>
    private static AccessRights GetAccess(ICatalogWithSecurity catalog)
    {
        if (catalog.Security.CurrentUserCanCreateAndDeleteChildItems)
        {
            return AccessRights.CreatingAndDeletingSubordinateObjects;
        }

        return catalog.WriteAccess ? AccessRights.Write : AccessRights.Read;
    }

    public static AccessRights GetAccessRight(this ITreeNode source)
    {
        // Patterns are tried top to bottom and the first match wins, so an object implementing
        // both the catalog and group interfaces is judged as a catalog here.
        return source.NodeObject switch
        {
            ICatalogWithSecurity catalog => GetAccess(catalog),
            IGroupWithSecurity group => GetAccess(group),
            IElement element => GetAccess(element.OwnerGroup),
            IDocument document => GetAccess(document.OwnerGroup),
            IViewpoint viewpoint => GetAccess(viewpoint.OwnerGroup),
            IMultiCatalogedItem multiCatalogedItem => GetAccess(multiCatalogedItem.MultiGroup),
            _ => AccessRights.Read
        };
    }

    public static void Map(this IHaveAccessRight dest, IApiObject source)
    {
        // A null source leaves dest.AccessRight at whatever value it already had.
        if (source is null)
        {
            return;
        }

        dest.AccessRight = GetAccessRight(source);
    }

    public static AccessRights GetAccessRight(this IApiObject source)
    {
        // The group case comes before the catalog case here, which is the reverse of the tree-node
        // switch. IDocument is also tested before IOwnedDocument, so an object implementing both
        // uses its own OwnerGroup.
        switch (source)
        {
            case IGroupWithSecurity groupWithSecurity:
                return GetAccess(groupWithSecurity);
            case ICatalogWithSecurity catalogWithSecurity:
                return GetAccess(catalogWithSecurity);
            case IElement element:
                return GetAccess(element.OwnerGroup);
            case IDocument document:
                return GetAccess(document.OwnerGroup);
            // An owned document has no owner group of its own and is judged through the group of
            // the document it wraps.
            case IOwnedDocument ownedDocument:
                return GetAccess(ownedDocument.Document.OwnerGroup);
            case IViewpoint viewpoint:
                return GetAccess(viewpoint.OwnerGroup);
            case IMultiCatalogedItem multiCatalogedItem:
                return GetAccess(multiCatalogedItem.MultiGroup);
            case IElementFactoryTableRow elementFactoryTableRow:
                return GetAccess(elementFactoryTableRow.OwnerGroup);
            // Unrecognized types fall back to the least privilege instead of throwing.
            default:
                return AccessRights.Read;
        }
    }

    /// <summary>
    ///     Функция получения прав доступа для строки таблице.
    /// </summary>
    /// <param name="source">Объект строки таблицы.</param>
    /// <returns>Права доступа к строки таблицы.</returns>
    public static AccessRights GetAccessRight(this ITableRow source)
    {
        // A row without an owner gets Read. Otherwise the owner is resolved through the IApiObject
        // overload.
        return source.Owner is { } apiObject ? GetAccessRight(apiObject) : AccessRights.Read;
    }
}
