using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;

/// <summary>
/// Маппер справочника <see cref="IViewpointCatalog"/>.
/// </summary>
public static class ViewpointCatalogMapper
{
    /// <summary>
    /// Преобразовать объект к <see cref="IViewpointCatalog"/>.
    /// </summary>
    /// <param name="dest">Преобразуемый объект.</param>
    /// <param name="source">Объект из бд.</param>
    public static void Map(this IViewpointCatalog dest, global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointCatalog source)
    {
        if (source == null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveIconMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveIdMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        // The reference is mapped only to its identity, not fully, which avoids recursion back
        // into this catalog.
        dest.Reference = source.Reference.ToIdentifiableObject();
        dest.ClassId = source.ClassId;
        // The path consists of only the owning reference.
        dest.Path = GetPath(source);
    }

    /// <summary>
    /// Получает путь для объекта <see cref="IViewpointCatalog"/>
    /// </summary>
    /// <param name="source">Объект, для которого требуется получить путь.</param>
    public static List<INamedObject> GetPath(global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointCatalog source)
    {
        // A viewpoint catalog sits directly under its reference, so the path has one item; the
        // Reference property must not be null.
        return [source.Reference.ToNamedObject()];
    }

    /// <summary>
    /// Преобразование в интерфейс <see cref="IViewpointCatalog"/>.
    /// </summary>
    /// <param name="source">Преобразуемый объект <see cref="IViewpointCatalog"/>.</param>
    /// <returns>Интерфейс <see cref="IViewpointCatalog"/>, созданный по объекту <see cref="IViewpointCatalog"/>.</returns>
    public static IViewpointCatalog? ToViewpointCatalog(this global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointCatalog? source)
    {
        if (source == null)
        {
            // A null result here lets ReferenceMapper leave ViewpointCatalog null when the
            // reference has no catalog.
            return null;
        }

        var resultObject = new ViewpointCatalog();
        resultObject.Map(source);
        return resultObject;
    }
}
