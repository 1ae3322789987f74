/*
 * Fetches the SSO service's public key over HTTP through a typed client whose base address is set
 * when the client is registered.
 */
using Welletec.Polynom.Web.Sso.ApiClients.Interface;

namespace Welletec.Polynom.Web.Sso.ApiClients
{
    public class AuthApiClient : IAuthApiClient
    {
        private readonly HttpClient _httpClient;

        public AuthApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public async Task<string> GetPublicKeyAsync(CancellationToken cancellationToken)
        {
            // Posts an empty string body. A non-success status throws HttpRequestException from
            // EnsureSuccessStatusCode.
            using var content = new StringContent("");
            using var response = await _httpClient.PostAsync("/api/auth/get-public-key", content, cancellationToken);

            response.EnsureSuccessStatusCode();

            // The body is returned as raw text without parsing, so an empty body gives an empty
            // string.
            await using var stream = await response.Content.ReadAsStreamAsync(cancellationToken);
            using var reader = new StreamReader(stream);
            return await reader.ReadToEndAsync(cancellationToken);
        }
    }
}
