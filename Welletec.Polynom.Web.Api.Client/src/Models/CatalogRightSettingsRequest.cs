using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="ICatalogRightSettingsRequest" />
public class CatalogRightSettingsRequest : WebApiRequest, ICatalogRightSettingsRequest
{
    /// <inheritdoc cref="ICatalogRightSettingsRequest.CatalogIdentifier" />
    public IIdentifiableObject? CatalogIdentifier { get; set; }

    /// <inheritdoc cref="ICatalogRightSettingsRequest.Right" />
    public IStructureRight? Right { get; set; }
}
