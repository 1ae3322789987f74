/*
 * Turns library objects into breadcrumb paths of named objects. GetPath dispatches on the object's
 * concrete type to the matching per-type mapper. Map converts a list of ancestors in order into
 * INamedObject items and drops any item whose type is not one of the listed references, catalogs
 * or groups. Because of that, a path can be shorter than the list it came from.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;

/// <summary>
/// Маппер пути для класса <see cref="IApiObject"/>
/// </summary>
public static class PathMapper
{
    /// <summary>
    /// Получает путь для объекта
    /// </summary>
    /// <param name="source">Объект, для которого требуется получить путь</param>
    public static List<INamedObject> GetPath(this IApiObject source)
    {
        // Arms are tried from top to bottom, so an object that implements several of these
        // interfaces takes the first matching arm. Unmatched types, including null, get an empty
        // path.
        return source switch
        {
            IReference reference => ReferenceMapper.GetPath(reference),
            ICatalog elementCatalog => ElementCatalogMapper.GetPath(elementCatalog),
            IGroup elementGroup => ElementGroupMapper.GetPath(elementGroup),
            IElement element => ElementMapper.GetPath(element),
            IDocumentCatalog documentCatalog => DocumentCatalogMapper.GetPath(documentCatalog),
            IDocumentGroup documentGroup => DocumentGroupMapper.GetPath(documentGroup),
            IDocument document => DocumentMapper.GetPath(document),
            IViewpointCatalog viewpointCatalog => ViewpointCatalogMapper.GetPath(viewpointCatalog),
            IViewpointGroup viewpointGroup => ViewpointGroupMapper.GetPath(viewpointGroup),
            IViewpoint viewpoint => ViewpointMapper.GetPath(viewpoint),
            _ => []
        };
    }

    /// <summary>
    /// Преобразовать объект в список <see cref="INamedObject"/>
    /// </summary>
    public static List<INamedObject> Map(this IApiObject source)
    {
        // A single object is wrapped in a one-item list so it passes through the same type filter.
        // For example, an IElement yields an empty list because elements are not among the
        // accepted types.
        return source is null ? [] : Map([source]);
    }

    /// <summary>
    /// Преобразовать объекты в список <see cref="INamedObject"/>
    /// </summary>
    public static List<INamedObject> Map(this IReadOnlyList<IApiObject> apiPath)
    {
        var path = new List<INamedObject>();
        // A null list gives an empty path rather than null.
        if (apiPath == null)
        {
            return path;
        }

        foreach (var apiObject in apiPath)
        {
            // Each arm calls the ToNamedObject overload for its matched type. Any other type
            // becomes null and is skipped below.
            var namedPathItem = apiObject switch
            {
                IReference c => c.ToNamedObject(),
                ICatalog c => c.ToNamedObject(),
                IGroup c => c.ToNamedObject(),
                IDocumentGroup c => c.ToNamedObject(),
                IDocumentCatalog c => c.ToNamedObject(),
                IViewpointGroup c => c.ToNamedObject(),
                IViewpointCatalog c => c.ToNamedObject(),
                IFormulaCatalog c => c.ToNamedObject(),
                IFormulaGroup c => c.ToNamedObject(),
                IFavoritesCatalog c => c.ToNamedObject(),
                IFavoritesGroup c => c.ToNamedObject(),
                ILinkDefCatalog c => c.ToNamedObject(),
                ILinkDefGroup c => c.ToNamedObject(),
                _ => null
            };

            // Skipping nulls keeps the relative order of the rest. For example, [reference,
            // catalog, element] yields two items: the reference, then the catalog.
            if (namedPathItem != null)
            {
                path.Add(namedPathItem);
            }
        }

        return path;
    }
}
