#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IClassifiableGroup" />
public class ClassifiableGroup : ClassifiableObject, IClassifiableGroup
{
    /// <inheritdoc cref="IClassifiableGroup.Count" />
    public int Count { get; set; }

    /// <inheritdoc cref="IClassifiableGroup.CreateDeleteAccess" />
    public bool CreateDeleteAccess { get; set; }

    /// <inheritdoc cref="IClassifiableGroup.Description" />
    public string? Description { get; set; }

    /// <inheritdoc cref="IClassifiableGroup.HasObjects" />
    public bool HasObjects { get; set; }

    /// <inheritdoc cref="IClassifiableGroup.ParentCatalog" />
    public IIdentifiableObject? ParentCatalog { get; set; }

    /// <inheritdoc cref="IClassifiableGroup.ParentGroup" />
    public IIdentifiableObject? ParentGroup { get; set; }
}
