using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Core.Interfaces;
using Welletec.Polynom.Web.Exceptions;

namespace Welletec.Polynom.Web.Server.Service
{
    /// <summary>
    /// Сервис авторизации: контекст Api пользователя по сессии из токена доступа текущего запроса.
    /// </summary>
    public class PolynomAuthorizationService : IPolynomAuthorizationService
    {
        private readonly IHttpContextService _httpContextService;

        private readonly IPolynomApiService _polynomApiService;

        public PolynomAuthorizationService(IHttpContextService httpContextService, IPolynomApiService polynomApiService)
        {
            _httpContextService = httpContextService;
            _polynomApiService = polynomApiService;
        }

        /// <summary>
        /// Возвращает контекст Api пользователя; без токена, с неизвестной или завершённой сессией - 401.
        /// </summary>
        public Task<IPolynomApi> GetApi(CancellationToken cancellationToken)
        {
            if (!_httpContextService.IsAuthenticated || !_polynomApiService.TryGet(_httpContextService.SessionId, out var api) || !api.HasSession)
            {
                throw new UnauthorizedException();
            }

            return Task.FromResult(api);
        }
    }
}
