#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IAddRightRequest" />
public class AddRightRequest : IAddRightRequest
{
    /// <inheritdoc cref="IAddRightRequest.AccessSubject" />
    public IIdentifiableObject? AccessSubject { get; set; }

    /// <inheritdoc cref="IAddRightRequest.StructureItem" />
    public IIdentifiableObject? StructureItem { get; set; }
}
