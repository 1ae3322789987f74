/*
 * Serves storage-wide operations over the shared session: reporting version information, changing
 * an object's class id, and reading or writing storage settings. Reads are wrapped in Task.Run,
 * and writes go through the base TransactionAsync helper with the same Session. SetStorageSettings
 * follows its transaction with a call to GetStorageSettings, so callers get back the stored state
 * rather than an echo of the request.
 */
using System.Reflection;
using Welletec.Polynom.Api;
using Welletec.Polynom.Common;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Common;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Models.Common;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository;

public class CommonRepository : Repository<ClassifiableObject>, ICommonRepository
{
    public CommonRepository(ILogger<CommonRepository> logger, ISession session)
        : base(session) { }

    /// <inheritdoc/>
    public async Task<IAboutResponse> About(CancellationToken cancellationToken)
    {
        return await Task.Run(
            () =>
                new AboutResponse
                {
                    ProductVersion = Environment.ProductVersion,
                    StorageVersion = Environment.StorageVersion.ToString(),
                    ServerVersion = Environment.BuildVersion,

                    WebServerVersion =
                        typeof(CommonRepository).Assembly.GetCustomAttribute<AssemblyFileVersionAttribute>()
                            ?.Version ?? "0.0.0.0",
                },
            cancellationToken
        );
    }

    public async Task ChangeClassId(
        Interfaces.Requests.Common.IUpdateClassIdCommonRequest request,
        CancellationToken cancellationToken
    )
    {
        await TransactionAsync(
            Session,
            () =>
            {
                // The object is fetched through the IAbleToHaveClassId interface, using an
                // identifier built from the request. A null result raises DataNotFoundException
                // inside the transaction lambda.
                var obj = Session.Objects.Get<IAbleToHaveClassId>(request.ToApiIdentifier());

                if (obj == null)
                {
                    throw new DataNotFoundException();
                }

                obj.ClassId = request.ClassId;
                // Inheritors get their unique ids recalculated only when the request asks for it.
                if (request.ChangeIdsForExistingObjects)
                {
                    obj.RecalculateUniqueIdForInheritors();
                }
            },
            cancellationToken
        );
    }

    /// <inheritdoc/>
    public async Task<IStorageSettingsResponse> GetStorageSettings(CancellationToken cancellationToken)
    {
        return await Task.Run(() => new StorageSettingsResponse { AllowDuplicateNames = Session.Storage.AllowDuplicateNames, }, cancellationToken);
    }

    /// <inheritdoc/>
    public async Task<IStorageSettingsResponse> SetStorageSettings(Interfaces.Requests.Common.ISetStorageSettingsRequest request, CancellationToken cancellationToken)
    {
        await TransactionAsync(Session, () =>
        {
            if (request.AllowDuplicateNames.HasValue)
            {
                // A null AllowDuplicateNames leaves the setting unchanged. A value is cast through
                // int into CanDoEnum, so the two enums need matching numeric values.
                Session.Storage.AllowDuplicateNames = (CanDoEnum)(int)request.AllowDuplicateNames.Value;
            }
        }, cancellationToken);

        // Re-reads the settings after the transaction. An omitted field therefore reports its
        // current stored value.
        return await GetStorageSettings(cancellationToken);
    }
}
