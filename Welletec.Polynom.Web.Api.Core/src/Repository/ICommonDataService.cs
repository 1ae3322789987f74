using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The common data service of one user's API context.
/// </summary>
public interface ICommonDataService
{
    Task<IAboutResponse> About(CancellationToken cancellationToken);

    Task<IAppServerConfiguration> GetAppServerConfiguration(CancellationToken cancellationToken);

    Task<List<IPluginInfoResponse>> GetPluginsList(CancellationToken cancellationToken);

    Task<IWebServerDescription> GetDescription(CancellationToken cancellationToken);
}
