/*
 * Access-right record extended with a document, the document's owner and whether the entry is
 * inherited.
 */
namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Interfaces;

public class OwnedDocument : ClassificationAccessRight, IOwnedDocument
{
    #region Public Properties

    public IDocument Document { get; set; }

    public INamedObject DocumentOwner { get; set; }

    public bool IsInherited { get; set; }

    #endregion Public Properties
}
