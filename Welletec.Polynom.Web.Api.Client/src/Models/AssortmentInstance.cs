#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IAssortmentInstance" />
public class AssortmentInstance : Element, IAssortmentInstance
{
    /// <inheritdoc cref="IAssortmentInstance.DesignationLowerPart" />
    public string? DesignationLowerPart { get; set; }

    /// <inheritdoc cref="IAssortmentInstance.DesignationPostfix" />
    public string? DesignationPostfix { get; set; }

    /// <inheritdoc cref="IAssortmentInstance.DesignationPrefix" />
    public string? DesignationPrefix { get; set; }

    /// <inheritdoc cref="IAssortmentInstance.DesignationUpperPart" />
    public string? DesignationUpperPart { get; set; }

    /// <inheritdoc cref="IAssortmentInstance.HasParts" />
    public bool HasParts { get; set; }
}
