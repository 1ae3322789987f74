/*
 * Gives plugins the same user context as the server's controllers. CheckAuthorization only tests
 * whether the request is authenticated. The user id and the session provider both come from the
 * Api context that IPolynomAuthorizationService.GetApi returns, and PolynomAuthorizationService
 * throws UnauthorizedException there when the session is unknown or ended. So a call can pass
 * CheckAuthorization and still get a 401 from the other two methods.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Core;
using Welletec.Polynom.Web.Core.Interfaces;
using Welletec.Polynom.Web.Exceptions;

namespace Welletec.Polynom.Web.Server.Service
{
    /// <summary>
    /// Сервис авторизации плагинов: тот же контекст Api пользователя, что и у контроллеров сервера.
    /// </summary>
    public class PluginAuthorizationService : IPluginAuthorizationService
    {
        private readonly IHttpContextService _httpContextService;

        private readonly IPolynomAuthorizationService _polynomAuthorizationService;

        public PluginAuthorizationService(IHttpContextService httpContextService, IPolynomAuthorizationService polynomAuthorizationService)
        {
            _httpContextService = httpContextService;
            _polynomAuthorizationService = polynomAuthorizationService;
        }

        /// <inheritdoc />
        public void CheckAuthorization()
        {
            if (!_httpContextService.IsAuthenticated)
            {
                throw new UnauthorizedException();
            }
        }

        /// <inheritdoc />
        public async Task<Guid> GetCurrentUserId(CancellationToken cancellationToken)
        {
            var api = await _polynomAuthorizationService.GetApi(cancellationToken);
            // Guid.Parse throws FormatException when the user's id string is not a GUID.
            return Guid.Parse(api.CurrentUser.Id);
        }

        /// <inheritdoc />
        public async Task<IPolynomApiSessionProvider> GetSessionProvider(CancellationToken cancellationToken)
        {
            // The cast throws InvalidCastException when the Api object does not implement
            // IPolynomApiSessionProvider.
            return (IPolynomApiSessionProvider)await _polynomAuthorizationService.GetApi(cancellationToken);
        }
    }
}
