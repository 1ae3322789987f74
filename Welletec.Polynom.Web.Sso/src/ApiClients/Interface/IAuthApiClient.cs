/*
 * Contract for fetching the SSO service's public key as text.
 */
namespace Welletec.Polynom.Web.Sso.ApiClients.Interface
{
    public interface IAuthApiClient
    {
        Task<string> GetPublicKeyAsync(CancellationToken cancellationToken);
    }
}
