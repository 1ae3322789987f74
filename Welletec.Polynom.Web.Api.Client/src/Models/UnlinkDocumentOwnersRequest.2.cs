/*
 * Request pairing one nullable document with a list of its owners, named for unlinking; the owner
 * list starts empty, never null.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

public class UnlinkDocumentOwnersRequest : WebApiRequest, IUnlinkDocumentOwnersRequest
{
    /// <summary>
    /// Документы
    /// </summary>
    public IIdentifiableObject? Document { get; set; }

    /// <summary>
    /// Владельцы документов
    /// </summary>
    public List<IIdentifiableObject> DocumentOwners { get; set; } = new();
}
