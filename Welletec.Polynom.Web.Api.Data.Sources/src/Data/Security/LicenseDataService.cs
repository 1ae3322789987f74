/*
 * Exposes the session's licenses to the web API. GetAsync converts every license held by the
 * session into the client model. ReleaseAsync looks up one license by the request's identifier and
 * releases it when allowed. Both run synchronously against the shared session.
 */
using Microsoft.Extensions.Logging;
using Welletec.Polynom.Api;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Licenses;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using ILicense = Welletec.Polynom.Web.Api.Client.Interfaces.ILicense;
using IPolynomLicense = Welletec.Polynom.Api.ILicense;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Security;

/// <inheritdoc cref="ILicenseDataService"/>
public class LicenseDataService : DataService<ILicense>, ILicenseDataService
{
    public LicenseDataService(ILogger<LicenseDataService> logger, ISession session)
        : base(session)
    {
        Logger = logger;
    }

    /// <summary>
    ///     Логгер.
    /// </summary>
    public ILogger<LicenseDataService> Logger { get; }

    /// <inheritdoc />
    public async Task<List<ILicense>> GetAsync(CancellationToken cancellationToken = default)
    {
        // Completes at once, so the work below runs synchronously on the caller's thread and the
        // token is not checked.
        await Task.CompletedTask;

        return Session.Licenses
            .Select(license => license.ToLicense())
            .ToList();
    }

    /// <inheritdoc />
    public async Task ReleaseAsync(IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var targetLicense = Session.Objects.Get<IPolynomLicense>(request.ToApiIdentifier());

        // A license that cannot be released is left as it is, without an error.
        if (targetLicense.CanReleased)
            targetLicense.Release();
    }
}
