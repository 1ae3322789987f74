using Welletec.Polynom.Web.Api.Plugins.Core.Storage;
using Welletec.Polynom.Web.Env;
using Microsoft.Extensions.DependencyInjection;

namespace Welletec.Polynom.Web.Api.Data.Sources.Services;

/// <inheritdoc />
public sealed class PluginStoragePathProvider : IPluginStoragePathProvider
{
    /// <inheritdoc />
    public string DataPath => WebServerEnvironment.DataPath;
}
