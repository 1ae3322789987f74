using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;

/// <summary>
/// Мэппер, позволяет привести <see cref="ICatalog" /> к <see cref="IElementCatalog" />.
/// </summary>
public static class ElementCatalogMapper
{
    /// <summary>
    /// Мэппинг <paramref name="source" /> в <paramref name="dest" />.
    /// </summary>
    /// <param name="dest">Класс заполняемый данными <paramref name="source" />.</param>
    /// <param name="source">Класс копируемый в <paramref name="dest" />.</param>
    public static void Map(this IElementCatalog dest, ICatalog? source)
    {
        // A null source leaves dest unchanged.
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        // The cast selects the IAbleToHaveIcon overload of the icon mapper.
        HaveIconMapper.Map(dest, (IAbleToHaveIcon)source);
        HaveNameMapper.Map(dest, source);
        HaveDescriptionMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        HaveIdMapper.Map(dest, source);
        dest.Path = GetPath(source);
    }

    /// <summary>
    /// Возвращает путь каталога.
    /// </summary>
    /// <param name="source">Источник.</param>
    /// <returns>Путь.</returns>
    public static List<INamedObject> GetPath(ICatalog source)
    {
        // An element catalog is a root, so its path is only its reference. Unlike the document
        // catalog version, this method takes no null source.
        return [source.Reference.ToNamedObject()];
    }

    /// <summary>
    /// Метод расширения для приведения <see cref="ICatalog" /> к <see cref="IElementCatalog" />.
    /// </summary>
    /// <param name="source">Источник.</param>
    /// <returns>Элемент каталога с расчетными полями.</returns>
    public static IElementCatalog ToElementCatalog(this ICatalog? source)
    {
        // A null source gives an empty catalog, never null.
        if (source is null)
        {
            return new ElementCatalog();
        }

        ElementCatalog elementCatalog = new();
        elementCatalog.Map(source);
        return elementCatalog;
    }
}
