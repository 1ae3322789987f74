using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using IElement = Welletec.Polynom.Web.Api.Client.Interfaces.IElement;
using PolynomElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;

/// <summary>
/// Мэппер, позволяет привести <see cref="PolynomElement" /> к <see cref="IElement" />.
/// </summary>
public static class ElementMapper
{
    /// <summary>
    /// Мэппинг <paramref name="source" /> в <paramref name="dest" />.
    /// </summary>
    /// <param name="dest">Класс заполняемый данными <paramref name="source" />.</param>
    /// <param name="source">Класс копируемый в <paramref name="dest" />.</param>
    /// <param name="includePath">Нужно ли включать путь.</param>
    public static void Map(this IElement dest, PolynomElement? source, bool includePath = true)
    {
        // A null source leaves dest unchanged.
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        // The cast selects the IApiObject overload of the icon mapper.
        HaveIconMapper.Map(dest, (IApiObject)source);
        HaveNameMapper.Map(dest, source);
        HaveApplicabilityMapper.Map(dest, (IApplicableApiObject)source);
        HaveIdMapper.Map(dest, source);
        AccessRightsMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        // The owner group is stored only as a reference, not as a fully mapped group.
        dest.OwnerGroup = source.OwnerGroup.ToIdentifiableObject();
        // Passing false skips the walk up the owner group's chain.
        if (includePath)
        {
            dest.Path = GetPath(source);
        }
    }

    /// <summary>
    /// Возвращает путь группы.
    /// </summary>
    /// <param name="source">Источник.</param>
    /// <returns>Путь.</returns>
    public static List<INamedObject> GetPath(PolynomElement source)
    {
        // The owner group's whole chain is used, so the path ends at the group that holds the
        // element.
        return PathMapper.Map(source.OwnerGroup.GetPath());
    }

    /// <summary>
    /// Метод расширения для приведения <see cref="PolynomElement" /> к <see cref="IElement" />.
    /// </summary>
    /// <param name="source">Источник.</param>
    /// <returns>Элемент с расчетными полями.</returns>
    public static IElement ToElement(this PolynomElement source)
    {
        // A null source still returns an empty Element, because Map returns early on null.
        Element element = new();
        element.Map(source);
        return element;
    }
}
