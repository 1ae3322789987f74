using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;

/// <summary>
/// Преобразователь многопараметрического каталога.
/// </summary>
public static class ClassifiableCatalogMapper
{
    /// <summary>
    /// Преобразовать данные в многопараметрический каталог <paramref name="dest"/>.
    /// </summary>
    /// <param name="dest">Преобразуемый многопараметрический каталог.</param>
    /// <param name="source">Источник получения данных.</param>
    public static void Map(this IClassifiableCatalog dest, IAbleToHaveName source)
    {
        // With a null source nothing is mapped, and the catalog keeps its defaults.
        if (source == null)
        {
            return;
        }

        // This base mapping already copies identity, write access, name and icon; the calls after
        // it write the same values again.
        ClassifiableObjectMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        IdentifiableObjectMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);

        // The path is computed from the source object itself, independent of the fields mapped
        // above.
        dest.Path = PathMapper.GetPath(source);

        // The icon is mapped only when the source supports icons, which repeats part of the base
        // mapping.
        if (source is IAbleToHaveIcon source2)
        {
            ClassifiableObjectMapper.Map(dest, source2);
        }
    }

    /// <summary>
    /// Преобразовать данные в многопараметрический каталог.
    /// </summary>
    /// <param name="source">Источник получения данных.</param>
    /// <returns>Многопараметрический каталог.</returns>
    public static IClassifiableCatalog ToClassifiableCatalog(this IAbleToHaveName source)
    {
        // Always returns a new catalog, empty when source is null.
        var target = new ClassifiableCatalog();
        target.Map(source);
        return target;
    }
}
