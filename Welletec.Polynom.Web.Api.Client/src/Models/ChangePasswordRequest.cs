#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IChangePasswordRequest" />
public class ChangePasswordRequest : WebApiRequest, IChangePasswordRequest
{
    /// <inheritdoc cref="IChangePasswordRequest.Identifier" />
    public IIdentifiableObject? Identifier { get; set; }

    /// <inheritdoc cref="IChangePasswordRequest.Password" />
    public string? Password { get; set; }
}
