#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IAppServerConfiguration" />
public class AppServerConfiguration : IAppServerConfiguration
{
    /// <inheritdoc cref="IAppServerConfiguration.Address" />
    public string Address { get; set; } = string.Empty;

    /// <inheritdoc cref="IAppServerConfiguration.Port" />
    public string Port { get; set; } = string.Empty;
}
