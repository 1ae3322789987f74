#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IAddToRequest" />
public class AddToRequest : WebApiRequest, IAddToRequest
{
    /// <inheritdoc cref="IAddToRequest.Item" />
    public IIdentifiableObject? Item { get; set; }

    /// <inheritdoc cref="IAddToRequest.Owner" />
    public IIdentifiableObject? Owner { get; set; }
}
