using System;
using System.Threading;
using System.Threading.Tasks;

using Welletec.Polynom.Web.Api.Core.Interfaces;

using Microsoft.AspNetCore.Mvc;

namespace Welletec.Polynom.Web.Api.AspNetCore
{
    /// <summary>
    /// Класс для реализации WebApiController через Asp.Net Core.
    /// </summary>
    [Consumes("application/json")]
    [Produces("application/json")]
    [Plugins.AspNetCore.RequestValidation]
    public class WebApiControllerBase : Plugins.AspNetCore.WebApiControllerBaseCore
    {
        /// <summary>
        /// Сервис авторизации.
        /// </summary>
        protected IPolynomAuthorizationService PolynomAuthorizationService { get; }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="polynomAuthorizationService">Сервис авторизации.</param>
        /// <param name="services">Сервис провайдер.</param>
        public WebApiControllerBase(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services) : base(services)
        {
            // Kept so derived controllers can reach the authorization service directly; the base
            // class never checks it for null, so a missing registration fails only when GetApi is
            // first called.
            PolynomAuthorizationService = polynomAuthorizationService;
        }

        /// <summary>
        /// Получает контекст Api полинома и проверяет права пользователя.
        /// </summary>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Контекст Api полинома.</returns>
        protected async Task<IPolynomApi> GetApi(CancellationToken cancellationToken)
        {
            // Every controller action that needs the API context goes through here, so the
            // authorization service decides the context and the rights check for the current user;
            // cancellation is passed straight through.
            return await PolynomAuthorizationService.GetApi(cancellationToken);
        }
    }
}
