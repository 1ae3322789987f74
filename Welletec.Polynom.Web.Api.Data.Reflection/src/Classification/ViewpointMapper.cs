using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;

/// <summary>
/// Маппер вида показа <see cref="IViewpoint"/>.
/// </summary>
public static class ViewpointMapper
{
    /// <summary>
    /// Преобразовать объект к <see cref="IViewpoint"/>.
    /// </summary>
    /// <param name="dest">Преобразуемый объект.</param>
    /// <param name="source">Объект из бд.</param>
    public static void Map(this IViewpoint dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpoint source)
    {
        if (source == null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveIconMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveIdMapper.Map(dest, source);
        // Access rights and write access are mapped separately; both are needed on the transfer
        // model.
        AccessRightsMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        // Only the identity of the owner group is kept, to avoid mapping the whole parent tree.
        dest.OwnerGroup = source.OwnerGroup.ToIdentifiableObject();
        dest.Path = GetPath(source);
    }

    /// <summary>
    /// Получает путь для объекта <see cref="IViewpoint"/>.
    /// </summary>
    /// <param name="source">Объект, для которого требуется получить путь.</param>
    public static List<INamedObject> GetPath(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpoint source)
    {
        // The path is the owner group's path; OwnerGroup must not be null.
        return PathMapper.Map(source.OwnerGroup.GetPath());
    }

    /// <summary>
    /// Преобразовать в интерфейс <see cref="IViewpoint"/>.
    /// </summary>
    /// <param name="source">Преобразуемый объект <see cref="IViewpoint"/>.</param>
    /// <returns>Интерфейс <see cref="IViewpoint"/>, созданный по объекту <see cref="IViewpoint"/>.</returns>
    public static IViewpoint ToViewpoint(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpoint source)
    {
        if (source == null)
        {
            return new Viewpoint();
        }

        var resultObject = new Viewpoint();
        resultObject.Map(source);
        return resultObject;
    }
}
