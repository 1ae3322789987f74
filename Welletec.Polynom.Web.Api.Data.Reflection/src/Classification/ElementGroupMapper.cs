using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;

/// <summary>
/// Мэппер, позволяет привести <see cref="IGroup" /> к <see cref="IElementGroup" />.
/// </summary>
public static class ElementGroupMapper
{
    private const string partLibCode = "@PartLibCode";

    /// <summary>
    /// Мэппинг <paramref name="source" /> в <paramref name="dest" />.
    /// </summary>
    /// <param name="dest">Класс заполняемый данными <paramref name="source" />.</param>
    /// <param name="source">Класс копируемый в <paramref name="dest" />.</param>
    public static void Map(this IElementGroup dest, IGroup? source)
    {
        // A null source leaves dest unchanged.
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        // The cast selects the overload that takes IApplicableApiObject.
        HaveApplicabilityMapper.Map(dest, (IApplicableApiObject)source);
        HaveNameMapper.Map(dest, source);
        HaveIconMapper.Map(dest, (IAbleToHaveIcon)source);
        HaveDescriptionMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        HaveIdMapper.Map(dest, source);
        // HasObjects counts only elements, not subgroups.
        dest.HasObjects = source.Elements.Count != 0;
        // Count covers direct children of both kinds. For example, 1 subgroup and 3 elements give
        // 4.
        dest.Count = source.Groups.Count + source.Elements.Count;
        dest.Path = GetPath(source);
        dest.CreateDeleteAccess = source.Security.CurrentUserCanCreateAndDeleteChildItems;
    }

    /// <summary>
    /// Возвращает путь группы.
    /// </summary>
    /// <param name="source">Источник.</param>
    /// <returns>Путь.</returns>
    public static List<INamedObject> GetPath(IGroup source)
    {
        // A top-level group has no parent group, so its path is built from the catalog's reference
        // followed by the catalog itself. Otherwise the whole chain of the parent group is used,
        // with the group itself left out.
        IReadOnlyList<IApiObject> objects = source.ParentGroup == null ? new IApiObject[] { source.ParentCatalog.Reference, source.ParentCatalog } : source.ParentGroup.GetPath();
        return PathMapper.Map(objects);
    }

    /// <summary>
    /// Метод расширения для приведения <see cref="IGroup" /> к <see cref="IElementGroup" />.
    /// </summary>
    /// <param name="source">Источник.</param>
    /// <returns>Группа с расчетными полями.</returns>
    public static IElementGroup ToElementGroup(this IGroup? source)
    {
        // A null source gives an empty group, never null.
        if (source is null)
        {
            return new ElementGroup();
        }

        ElementGroup elementGroup = new();
        elementGroup.Map(source);
        return elementGroup;
    }
}
