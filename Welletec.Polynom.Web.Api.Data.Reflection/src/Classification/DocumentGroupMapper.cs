using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using IDocumentGroup = Welletec.Polynom.Web.Api.Client.Interfaces.IDocumentGroup;
using PolynomDocumentGroup = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocumentGroup;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;

/// <summary>
/// Мэппер для приведения <see cref="PolynomDocumentGroup" /> к <see cref="IDocumentGroup" />.
/// </summary>
public static class DocumentGroupMapper
{
    /// <summary>
    /// Мэппинг <paramref name="source" /> в <paramref name="dest" />.
    /// </summary>
    /// <param name="dest">Класс заполняемый данными <paramref name="source" />.</param>
    /// <param name="source">Класс копируемый в <paramref name="dest" />.</param>
    public static void Map(this IDocumentGroup dest, PolynomDocumentGroup? source)
    {
        // A null source leaves dest unchanged.
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveDescriptionMapper.Map(dest, source);
        HaveClassIdMapper.Map(dest, source);
        // The cast selects the IAbleToHaveIcon overload of the icon mapper.
        HaveIconMapper.Map(dest, (IAbleToHaveIcon)source);
        HaveIdMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        dest.Path = GetPath(source);
        // Count covers direct children of both kinds. For example, 2 subgroups and 5 documents
        // give 7.
        dest.Count = source.DocumentGroups.Count + source.Documents.Count;
        // HasObjects counts only documents, so a group with only subgroups reports false even when
        // Count is non-zero.
        dest.HasObjects = source.Documents.Count != 0;
        dest.CreateDeleteAccess = source.Security.CurrentUserCanCreateAndDeleteChildItems;
    }

    /// <summary>
    /// Возвращает путь группы.
    /// </summary>
    /// <param name="source">Источник.</param>
    /// <returns>Путь.</returns>
    public static List<INamedObject> GetPath(PolynomDocumentGroup source)
    {
        // GetPath on the source lists the chain of objects leading to this group.
        IReadOnlyList<IApiObject> objects = source.GetPath();
        // The last item is dropped so the path lists only the ancestors. For example, 4 objects
        // give a path of 3. If the list is empty, Take(-1) yields nothing, so the path is empty.
        return PathMapper.Map(objects.Take(objects.Count - 1).ToList());
    }

    /// <summary>
    /// Метод расширения для приведения <see cref="PolynomDocumentGroup" /> к <see cref="IDocumentGroup" />.
    /// </summary>
    /// <param name="source">Источник.</param>
    /// <returns>Группа с расчетными полями.</returns>
    public static IDocumentGroup ToDocumentGroup(this PolynomDocumentGroup? source)
    {
        // A null source gives an empty group, never null.
        if (source is null)
        {
            return new DocumentGroup();
        }

        DocumentGroup documentGroup = new();
        documentGroup.Map(source);
        return documentGroup;
    }
}
