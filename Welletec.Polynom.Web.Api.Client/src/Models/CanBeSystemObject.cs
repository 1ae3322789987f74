using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="ICanBeSystemObject" />
public class CanBeSystemObject : ICanBeSystemObject
{
    /// <inheritdoc cref="ICanBeSystemObject.IsSystemObject" />
    public bool IsSystemObject { get; set; }
}
