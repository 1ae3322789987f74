/*
 * Answers read-only queries for measure entities from an injected measurement session. Each lookup
 * finds a wrapper entity and converts it with ToMeasureEntity into the client model. When nothing
 * matches, it throws the measure-entity not-found exception instead of returning null. No real
 * asynchronous work happens, and the cancellation tokens are never read.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository.Anonymous;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IMeasureEntity = Welletec.Polynom.Web.Api.Client.Interfaces.IMeasureEntity;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Measurement.Anonymous;

/// <inheritdoc cref="IAnonymousMeasureEntityDataService" />
public class AnonymousMeasureEntityDataService : IAnonymousMeasureEntityDataService
{
    private readonly ILogger<AnonymousMeasureEntityDataService> _logger;
    /// <summary>
    /// Every query reads this session directly; the class keeps no copies or caches of its
    /// entities.
    /// </summary>
    private readonly IMeasurementSession _measurementSession;
    
    public AnonymousMeasureEntityDataService(ILogger<AnonymousMeasureEntityDataService> logger, IMeasurementSession measurementSession)
    {
        _logger = logger;
        _measurementSession = measurementSession;
    }

    /// <inheritdoc />
    public async Task<List<IMeasureEntity>> GetAllAsync(CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Entities are converted first and then ordered by the client model's name, so an empty
        // session yields an empty list rather than an error.
        return _measurementSession.AllMeasureEntities
            .Select(c => c.ToMeasureEntity())
            .OrderBy(c => c.Name)
            .ToList();
    }

    /// <inheritdoc />
    public async Task<IMeasureEntity> GetByCodeAsync(IGetByCodeRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // The wrapper interface is spelled out in full because the IMeasureEntity alias names the
        // client type; a null lookup throws before any conversion.
        return (_measurementSession.GetByCode<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureEntity>(request.Code) ?? throw DataNotFoundException.MeasureEntity())
            .ToMeasureEntity();
    }

    /// <inheritdoc />
    public async Task<IMeasureEntity> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Matches by object id with a linear scan over all entities; the first match wins if ids
        // repeat.
        return (_measurementSession.AllMeasureEntities.FirstOrDefault(c => c.ObjectId == request.ObjectId) ??
                throw DataNotFoundException.MeasureEntity())
            .ToMeasureEntity();
    }

    /// <inheritdoc />
    public async Task<IMeasureEntity> GetByUidAsync(IGetByUidRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Guid.Parse throws on a malformed id before any search takes place.
        var id = Guid.Parse(request.Id);
        // Matches the Guid against each entity by linear scan; a missing entity throws the
        // not-found exception.
        return (_measurementSession.AllMeasureEntities.FirstOrDefault(c => c.Id == id) ??
                throw DataNotFoundException.MeasureEntity())
            .ToMeasureEntity();
    }

    private static object _locker = new object();
}
