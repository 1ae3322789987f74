using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Класс, описывающий связь "Владелец документа"
/// </summary>
public class OwnedDocument : ClassificationAccessRight, IOwnedDocument
{
    /// <inheritdoc/>
    public IDocument Document { get; set; }

    /// <inheritdoc/>
    public INamedObject DocumentOwner { get; set; }

    /// <inheritdoc/>
    public bool IsInherited { get; set; }
}
