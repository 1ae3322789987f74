/*
 * Copies a wrapper-side owned document into the client-side owned-document model: Map fills an
 * existing target with the source's identity, access right, document and owner, and
 * ToOwnedDocument creates a new OwnedDocument and fills it through Map.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

using IApiOwnedDocument = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IOwnedDocument;
using IOwnedDocument = Welletec.Polynom.Web.Api.Client.Interfaces.IOwnedDocument;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.DocumentOwners;

/// <summary>
/// Преобразователь документа-основания.
/// </summary>
public static class OwnedDocumentMapper
{
    /// <summary>
    /// Преобразовать данные в документ-основание <paramref name="dest"/>.
    /// </summary>
    /// <param name="dest">Преобразуемый документ-основание.</param>
    /// <param name="source">Источник получения данных.</param>
    public static void Map(this IOwnedDocument dest, IApiOwnedDocument source)
    {
        // A null source leaves dest untouched, so ToOwnedDocument then returns an unfilled
        // OwnedDocument rather than null.
        if (source == null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        dest.AccessRight = AccessRightsMapper.GetAccessRight(source);

        dest.Document = source.Document.ToDocument();
        // ToClassifiableObject returns an empty ClassifiableObject for a null owner, so
        // DocumentOwner is set to an object rather than null.
        dest.DocumentOwner = source.DocumentOwner.ToClassifiableObject();
    }

    /// <summary>
    /// Преобразовать данные в документ-основание.
    /// </summary>
    /// <param name="source">Источник получения данных.</param>
    /// <returns>Документ-основание.</returns>
    public static IOwnedDocument ToOwnedDocument(this IApiOwnedDocument source)
    {
        var target = new OwnedDocument();
        target.Map(source);

        return target;
    }
}
