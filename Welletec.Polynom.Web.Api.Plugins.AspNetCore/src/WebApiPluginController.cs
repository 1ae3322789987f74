/*
 * Controller base for plugins that keeps the injected authorization service. It gives derived
 * actions helpers to get the current Polynom session and to run the authorization check.
 */
using Welletec.Polynom.Web.Api.Plugins.Core;
using System;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Web.Api.Plugins.AspNetCore;
public class WebApiPluginController : WebApiControllerBaseCore
{
    protected IPluginAuthorizationService PolynomAuthorizationService { get; }

    public WebApiPluginController(IPluginAuthorizationService polynomAuthorizationService, IServiceProvider services) : base(services)
    {
        PolynomAuthorizationService = polynomAuthorizationService;
    }

    /// <summary>
    /// Awaits the session provider from the authorization service, passing the cancellation token,
    /// and returns that provider's Session.
    /// </summary>
    protected async Task<ISession> GetPolynomApiSession(CancellationToken cancellationToken)
    {
        var sessionProvider = await PolynomAuthorizationService.GetSessionProvider(cancellationToken);
        return sessionProvider.Session;
    }

    /// <summary>
    /// Проверка аутентификации пользователя.
    /// </summary>
    protected void CheckAuthorization()
    {
        PolynomAuthorizationService.CheckAuthorization();
    }
}
