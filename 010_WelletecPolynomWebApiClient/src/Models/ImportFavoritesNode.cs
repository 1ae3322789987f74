using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IImportFavoritesNode" />
public class ImportFavoritesNode : CanBeSystemObject, IImportFavoritesNode
{
    public IIdentifiableObject? Parent { get; set; }
}
