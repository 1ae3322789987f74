#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IClassifiableCatalog" />
public class ClassifiableCatalog : ClassifiableObject, IClassifiableCatalog
{
    /// <inheritdoc cref="IHaveClassId.ClassId" />
    public string? ClassId { get; set; }

    /// <inheritdoc cref="ICatalog.Count" />
    public int Count { get; set; }
}
