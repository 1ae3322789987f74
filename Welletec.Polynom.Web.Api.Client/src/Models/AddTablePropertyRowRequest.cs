#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IAddTablePropertyRowRequest" />
public class AddTablePropertyRowRequest : WebApiRequest, IAddTablePropertyRowRequest
{
    /// <inheritdoc cref="IAddTablePropertyRowRequest.Concept" />
    public IIdentifiableObject? Concept { get; set; }

    /// <inheritdoc cref="IAddTablePropertyRowRequest.Definition" />
    public IIdentifiableObject? Definition { get; set; }

    /// <inheritdoc cref="IAddTablePropertyRowRequest.Owner" />
    public IIdentifiableObject? Owner { get; set; }
}
