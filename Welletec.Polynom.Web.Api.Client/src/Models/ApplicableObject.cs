#nullable enable

using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IApplicableObject" />
public class ApplicableObject : NamedObject, IApplicableObject
{
    /// <inheritdoc cref="IHaveApplicability.Applicability" />
    public Applicability Applicability { get; set; } = Applicability.Allowed;

    /// <inheritdoc cref="IIdentifiableObject.Id" />
    public string Id { get; set; } = string.Empty;
}
