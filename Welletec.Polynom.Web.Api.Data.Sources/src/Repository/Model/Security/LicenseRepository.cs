/*
 * Exposes the licenses held by the session. GetAsync maps every session license into the web
 * license model. ReleaseAsync looks up one license by the request's identifier and releases it
 * only when the license reports it can be released. Both bodies run inside the base class's Run
 * helper with the caller's cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Licenses;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Microsoft.Extensions.Logging;
using ILicense = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Settings.ILicense;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Security
{
    /// <inheritdoc cref="ILicenseRepository" />
    public class LicenseRepository : Repository<ILicense>, ILicenseRepository
    {
        public ILogger<LicenseRepository> Logger { get; }

        public LicenseRepository(ILogger<LicenseRepository> logger, ISession session) : base(session)
        {
            Logger = logger;
        }

        /// <inheritdoc />
        public async Task<List<ILicense>> GetAsync(CancellationToken cancellationToken = default)
        {
            // ToList runs inside the lambda, so the session's licenses are read and mapped while
            // Run executes, not later when the caller enumerates.
            return await Run(() => Session.Licenses
                    .Select(c => c.ToLicense()).ToList(),
                cancellationToken: cancellationToken);
        }

        /// <inheritdoc />
        public async Task ReleaseAsync(IDeleteRequest request, CancellationToken cancellationToken = default)
        {
            await Run(() =>
            {
                var license = Session.Objects.Get<Welletec.Polynom.Api.ILicense>(request.ToApiIdentifier());
                // A license that cannot be released is left as it is, and the call still completes
                // normally, so the caller gets no sign that nothing was released.
                if(!license.CanReleased)
                {
                    return;
                }
                license.Release();
            }, cancellationToken: cancellationToken);
        }
    }
}
