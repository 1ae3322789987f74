namespace Welletec.Polynom.Web.Api.Plugins.Core;

/// <summary>
/// What a plugin controller may ask about the signed-in user of the current request.
/// </summary>
public interface IPluginAuthorizationService
{
    /// <summary>
    /// Throws when the current request has no signed-in user.
    /// </summary>
    void CheckAuthorization();

    Task<Guid> GetCurrentUserId(CancellationToken cancellationToken);

    Task<IPolynomApiSessionProvider> GetSessionProvider(CancellationToken cancellationToken);
}
