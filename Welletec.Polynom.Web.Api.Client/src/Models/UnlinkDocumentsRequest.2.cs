/*
 * Reverse pairing of the owners request: one nullable owner object with a list of document objects
 * that starts empty.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

public class UnlinkDocumentsRequest : WebApiRequest, IUnlinkDocumentsRequest
{
    /// <summary>
    /// Билды документов
    /// </summary>
    public List<IIdentifiableObject> DocumentObjects { get; set; } = new();

    /// <summary>
    /// Владелец документов
    /// </summary>
    public IIdentifiableObject? DocumentOwnerObject { get; set; }
}
