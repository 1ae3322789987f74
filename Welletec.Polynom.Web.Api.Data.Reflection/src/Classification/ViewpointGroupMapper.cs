using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Common;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;

/// <summary>
/// Маппер группы видов показа <see cref="IViewpointGroup"/>.
/// </summary>
public static class ViewpointGroupMapper
{
    /// <summary>
    /// Преобразовать объект к <see cref="IViewpointGroup"/>.
    /// </summary>
    /// <param name="dest">Преобразуемый объект.</param>
    /// <param name="source">Объект из бд.</param>
    public static void Map(this IViewpointGroup dest, global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointGroup source)
    {
        if (source == null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveIconMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveIdMapper.Map(dest, source);
        // The description from this mapper is then overwritten below with a plain-text version.
        HaveDescriptionMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        dest.ParentCatalog = source.ParentCatalog.ToIdentifiableObject();
        dest.ParentGroup = source.ParentGroup.ToIdentifiableObject();
        dest.Description = source.Description.ToPlainText();
        // Count covers both subgroups and viewpoints. Example: 2 subgroups and 3 viewpoints give
        // 5, while HasObjects counts only viewpoints, so it is false for 4 subgroups and 0
        // viewpoints.
        dest.Count = source.ViewpointGroups.Count + source.Viewpoints.Count;
        dest.HasObjects = source.Viewpoints.Count > 0;
        dest.Path = GetPath(source);
        dest.CreateDeleteAccess = source.Security.CurrentUserCanCreateAndDeleteChildItems;
    }

    /// <summary>
    /// Получает путь для объекта <see cref="IViewpointGroup"/>
    /// </summary>
    /// <param name="source">Объект, для которого требуется получить путь.</param>
    public static List<INamedObject> GetPath(global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointGroup source)
    {
        // A top-level group has path [reference, catalog]. A nested group reuses the parent
        // group's path from the API, which PathMapper filters down to containers.
        return source.ParentGroup == null
            ? PathMapper.Map([source.ParentCatalog.Reference, source.ParentCatalog])
            : PathMapper.Map(source.ParentGroup.GetPath());
    }

    /// <summary>
    /// Преобразовать в интерфейс <see cref="IViewpointGroup"/>.
    /// </summary>
    /// <param name="source">Преобразуемый объект <see cref="IViewpointGroup"/>.</param>
    /// <returns>Интерфейс <see cref="IViewpointGroup"/>, созданный по объекту <see cref="IViewpointGroup"/>.</returns>
    public static IViewpointGroup ToViewpointGroup(this global::Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointGroup source)
    {
        if (source == null)
        {
            // Never returns null; a null source gives an empty group.
            return new ViewpointGroup();
        }

        var resultObject = new ViewpointGroup();
        resultObject.Map(source);
        return resultObject;
    }
}
