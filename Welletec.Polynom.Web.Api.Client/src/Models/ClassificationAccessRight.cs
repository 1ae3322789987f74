#nullable enable

using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IClassificationAccessRight" />
public class ClassificationAccessRight : IdentifiableObject, IClassificationAccessRight
{
    /// <inheritdoc cref="IHaveAccessRight.AccessRight" />
    public AccessRights AccessRight { get; set; } = AccessRights.Read;
}
