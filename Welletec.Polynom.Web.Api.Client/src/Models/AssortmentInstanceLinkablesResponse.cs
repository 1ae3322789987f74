#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IAssortmentInstanceLinkablesResponse" />
public class AssortmentInstanceLinkablesResponse : IAssortmentInstanceLinkablesResponse
{
    /// <inheritdoc cref="IAssortmentInstanceLinkablesResponse.Assortment" />
    public IClassifiableObject? Assortment { get; set; }

    /// <inheritdoc cref="IAssortmentInstanceLinkablesResponse.AssortmentInstance" />
    public IClassifiableObject? AssortmentInstance { get; set; }

    /// <inheritdoc cref="IAssortmentInstanceLinkablesResponse.Material" />
    public IClassifiableObject? Material { get; set; }

    /// <inheritdoc cref="IAssortmentInstanceLinkablesResponse.StandardSize" />
    public IClassifiableObject? StandardSize { get; set; }
}
