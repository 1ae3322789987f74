namespace Welletec.Polynom.Web.Api.Plugins.Core.Storage;

/// <summary>
/// Tells plugins where the server keeps its data.
/// </summary>
public interface IPluginStoragePathProvider
{
    string DataPath { get; }
}
