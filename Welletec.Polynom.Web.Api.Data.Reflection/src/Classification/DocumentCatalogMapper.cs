using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using IDocumentCatalog = Welletec.Polynom.Web.Api.Client.Interfaces.IDocumentCatalog;
using PolynomDocumentCatalog = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocumentCatalog;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;

/// <summary>
/// Мэппер, позволяет привести <see cref="PolynomDocumentCatalog" /> к <see cref="IDocumentCatalog" />.
/// </summary>
public static class DocumentCatalogMapper
{
    /// <summary>
    /// Мэппинг <paramref name="source" /> в <paramref name="dest" />.
    /// </summary>
    /// <param name="dest">Класс заполняемый данными <paramref name="source" />.</param>
    /// <param name="source">Класс копируемый в <paramref name="dest" />.</param>
    public static void Map(this IDocumentCatalog dest, PolynomDocumentCatalog? source)
    {
        // A null source leaves dest untouched, so callers get whatever defaults dest already had.
        if (source is null)
        {
            return;
        }

        // The mappers each fill a separate set of members of dest, so their order does not change
        // the result.
        IdentifiableObjectMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveIdMapper.Map(dest, source);
        HaveClassIdMapper.Map(dest, source);
        // The cast picks the IApiObject overload of the icon mapper, which the document group and
        // element group mappers do not use.
        HaveIconMapper.Map(dest, (IApiObject)source);
        HaveWriteAccessMapper.Map(dest, source);
        dest.Reference = source.Reference.ToIdentifiableObject();
        dest.Path = GetPath(source);
    }

    /// <summary>
    /// Возвращает путь каталога.
    /// </summary>
    /// <param name="source">Источник.</param>
    /// <returns>Путь.</returns>
    public static List<INamedObject> GetPath(PolynomDocumentCatalog? source)
    {
        // A catalog is a root, so its path holds only one entry: the reference it belongs to.
        return source is null ? [] : [source.Reference.ToNamedObject()];
    }

    /// <summary>
    /// Метод расширения для приведения <see cref="PolynomDocumentCatalog" /> к <see cref="IDocumentCatalog" />.
    /// </summary>
    /// <param name="source">Источник.</param>
    /// <returns>Элемент каталога с расчетными полями.</returns>
    public static IDocumentCatalog ToDocumentCatalog(this PolynomDocumentCatalog? source)
    {
        // Callers always get a non-null model; a null source gives an empty catalog instead of
        // null.
        if (source is null)
        {
            return new DocumentCatalog();
        }

        DocumentCatalog documentCatalog = new();
        documentCatalog.Map(source);
        return documentCatalog;
    }
}
