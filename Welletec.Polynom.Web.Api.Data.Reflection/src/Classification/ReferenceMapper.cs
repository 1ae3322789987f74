using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using IReference = Welletec.Polynom.Web.Api.Client.Interfaces.IReference;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;

/// <summary>
/// Маппер справочника классификации.
/// </summary>
public static class ReferenceMapper
{
    /// <summary>
    /// Преобразовать объект к <see cref="IReference"/>.
    /// </summary>
    /// <param name="dest">Преобразуемый объект.</param>
    /// <param name="source">Объект из бд.</param>
    public static void Map(this IReference dest, global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IReference source)
    {
        if (source == null)
        {
            return;
        }

        // The base fields are mapped first, then the reference-specific fields are set on top of
        // them.
        IdentifiableObjectMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveIconMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);

        // A reference is the root of the hierarchy, so its path is always empty.
        dest.Path = GetPath(source);
        // The nested catalogs are null when the source has none, since their converters return
        // null for a null input.
        dest.DocumentCatalog = DocumentCatalogMapper.ToDocumentCatalog(source.DocumentCatalog);
        dest.ViewpointCatalog = ViewpointCatalogMapper.ToViewpointCatalog(source.ViewpointCatalog);
        // Admin here means the current user may edit the reference structure; it comes from the
        // source's security object, which must not be null.
        dest.CurrentUserIsAdmin = source.Security.CurrentUserCanEditReferenceStructure;
    }

    /// <summary>
    /// Получает путь для объекта <see cref="IReference"/>.
    /// </summary>
    /// <param name="source">Объект, для которого требуется получить путь.</param>
    public static List<INamedObject> GetPath(global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IReference source)
    {
        // A reference has no container above it, so it has no path items.
        return [];
    }

    /// <summary>
    /// Преобразование в интерфейс <see cref="IReference"/>.
    /// </summary>
    /// <param name="source">Преобразуемый объект <see cref="IReference"/>.</param>
    /// <returns>Интерфейс <see cref="IReference"/>, созданный по объекту <see cref="IReference"/>.</returns>
    public static IReference ToReference(this global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IReference source)
    {
        if (source == null)
        {
            // Unlike the catalog converters, this one never returns null, even for a null source.
            return new Reference();
        }

        var resultObject = new Reference();
        resultObject.Map(source);
        return resultObject;
    }
}
