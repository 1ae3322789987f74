using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Files;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using IDocument = Welletec.Polynom.Web.Api.Client.Interfaces.IDocument;
using IFile = Welletec.Polynom.Web.Api.Client.Interfaces.IFile;
using PolynomDocument = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;

/// <summary>
/// Мэппер, позволяет привести <see cref="PolynomDocument" /> к <see cref="IDocument" />.
/// </summary>
public static class DocumentMapper
{
    /// <summary>
    /// Мэппинг <paramref name="source" /> в <paramref name="dest" />.
    /// </summary>
    /// <param name="dest">Класс заполняемый данными <paramref name="source" />.</param>
    /// <param name="source">Класс копируемый в <paramref name="dest" />.</param>
    /// <param name="includePath">Нужно ли включать путь.</param>
    public static void Map(this IDocument dest, PolynomDocument? source, bool includePath = true)
    {
        // A null source leaves dest unchanged.
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        // The cast selects the IApiObject overload of the icon mapper.
        HaveIconMapper.Map(dest, (IApiObject)source);
        HaveIdMapper.Map(dest, source);
        HaveApplicabilityMapper.Map(dest, (IApplicableApiObject)source);
        AccessRightsMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        // Callers that already know the path can pass false and skip the walk up the owner group's
        // chain.
        if (includePath)
        {
            dest.Path = GetPath(source);
        }

        // Every source file is converted, so Files is always replaced with a new list, which may
        // be empty.
        dest.Files = source.Files.Select(x => x.ToFile()).ToList();
        SetFilesExtensions(dest);
    }

    /// <summary>
    /// Метод расширения для приведения <see cref="PolynomDocument" /> к <see cref="IDocument" />.
    /// </summary>
    /// <param name="source">Источник.</param>
    /// <returns>Документ с расчетными полями.</returns>
    public static IDocument ToDocument(this PolynomDocument? source)
    {
        if (source is null)
        {
            return new Document();
        }

        Document document = new();
        document.Map(source);
        return document;
    }

    /// <summary>
    /// Возвращает путь документа.
    /// </summary>
    /// <param name="source">Источник.</param>
    /// <returns>Путь.</returns>
    public static List<INamedObject> GetPath(PolynomDocument source)
    {
        // The owner group's full chain is kept with nothing dropped, so the path ends at the group
        // that holds the document.
        return PathMapper.Map(source.OwnerGroup.GetPath());
    }

    /// <summary>
    /// Only names that contain a dot get an extension. Files with an empty name or no dot keep
    /// their current Extension.
    /// </summary>
    private static void SetFilesExtensions(IDocument document)
    {
        if (document is null)
        {
            return;
        }

        foreach (IFile file in document.Files.Where(file => !string.IsNullOrEmpty(file.Name)).Where(file => file.Name.Contains('.')))
        {
            // Only the text after the last dot is used. For example, "a.tar.gz" gives "gz".
            file.Extension = file.Name.Split('.').Last();
        }
    }
}
