#nullable enable

using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IClassificationObject" />
public class ClassificationObject : ClassifiableObject, IClassificationObject
{
    /// <inheritdoc cref="IApplicableObject.Applicability" />
    public Applicability Applicability { get; set; } = Applicability.Allowed;

    /// <inheritdoc cref="IHaveId.Id" />
    public string Id { get; set; } = string.Empty;

    /// <inheritdoc cref="IClassificationObject.Entity" />
    public IIdentifiableObject? Entity { get; set; }
}
