/*
 * Fetches the SSO public key and records it in configuration together with an availability flag.
 * InitializeAsync runs one fetch. A non-empty key sets Sso:available to true and stores
 * Sso:publicKey, and an empty key sets the flag to false. If the fetch throws, the error is logged
 * and configuration stays unchanged.
 */
using Welletec.Polynom.Web.Sso.ApiClients.Interface;
using Welletec.Polynom.Web.Localization.Resources;

namespace Welletec.Polynom.Web.Sso
{
    public class SsoConfigurationService
    {
        private readonly IAuthApiClient _authApiClient;
        private readonly IConfiguration _configuration;
        private readonly ILogger<SsoConfigurationService> _logger;
        /// <summary>
        /// Serializes this instance's writes to the two configuration keys, so the flag and the key
        /// are set together.
        /// </summary>
        private readonly object _lock = new();

        public SsoConfigurationService(
            IConfiguration configuration,
            IAuthApiClient authApiClient,
            ILogger<SsoConfigurationService> logger)
        {
            _authApiClient = authApiClient;
            _configuration = configuration;
            _logger = logger;
        }

        /// <summary>
        /// Подгрузка открытого ключа
        /// </summary>
        public async Task InitializeAsync(CancellationToken cancellationToken = default)
        {
            await UpdatePublicKeyAsync(cancellationToken);
        }

        private async Task UpdatePublicKeyAsync(CancellationToken cancellationToken = default)
        {
            try
            {
                _logger.LogInformation(ErrorStrings.ObtainingPublicKey);
                var publicKey = await _authApiClient.GetPublicKeyAsync(cancellationToken);

                lock ( _lock )
                {
                    if (!string.IsNullOrEmpty(publicKey))
                    {
                        _configuration["Sso:available"] = "true";
                        _configuration["Sso:publicKey"] = publicKey;
                        _logger.LogInformation(ErrorStrings.PublicKeyHasBeenSuccessfullyReceived);
                    }
                    else
                    {
                        // Any earlier Sso:publicKey value stays in place; only the flag changes.
                        _configuration["Sso:available"] = "false";
                        _logger.LogWarning(ErrorStrings.FailedToGetPublicKey);
                    }
                }

            }
            catch (Exception ex)
            {
                // HTTP failures, including the non-success status thrown by the client, and
                // cancellation end up here. They are logged and not rethrown, so the caller's
                // await completes normally.
                _logger.LogError(ex, "{Message}", ex.Message);
            }
        }
    }
}
