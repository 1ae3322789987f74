/*
 * Serves read-only lookups of measure entities from an IMeasurementSession, not from an ISession,
 * and converts each API entity with ToMeasureEntity. Every method wraps its work in Task.Run with
 * the caller's token. The token only stops work that has not started yet; once the lookup is
 * running, it completes. When a lookup finds nothing, it throws
 * DataNotFoundException.MeasureEntity inside the task, so the error surfaces when the returned
 * task is awaited.
 */
using Welletec.Polynom.Api.Measurement;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository.Anonymous;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Measurements;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IMeasureEntity = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Measurements.IMeasureEntity;
using ApiMeasureEntity = Welletec.Polynom.Api.IMeasureEntity;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Measurement.Anonymous;

public class AnonymousMeasureEntityRepository : IAnonymousMeasureEntityRepository
{
    private readonly ILogger<AnonymousMeasureEntityRepository> _logger;
    private readonly IMeasurementSession _measurementSession;
    
    public AnonymousMeasureEntityRepository(ILogger<AnonymousMeasureEntityRepository> logger,
        IMeasurementSession measurementSession)
    {
        _logger = logger;
        _measurementSession = measurementSession;
    }

    /// <summary>
    /// Sorting by Name happens after conversion, so the order comes from the web model, not from
    /// the session's enumeration. An empty session gives an empty list.
    /// </summary>
    public async Task<List<IMeasureEntity>> GetAllAsync(CancellationToken cancellationToken = default)
        => await Task.Run(()
                =>
                _measurementSession.AllMeasureEntities.Select(c => c.ToMeasureEntity())
                    .OrderBy(c => c.Name)
                    .ToList()
            , cancellationToken);

    /// <summary>
    /// A null result from GetByCode becomes a not-found exception before conversion, so
    /// ToMeasureEntity never receives null.
    /// </summary>
    public async Task<IMeasureEntity> GetByCodeAsync(IGetByCodeRequest request,
        CancellationToken cancellationToken = default)
        => await Task.Run(()
                => (_measurementSession.GetByCode<ApiMeasureEntity>(request.Code)
                    ?? throw DataNotFoundException.MeasureEntity()).ToMeasureEntity()
            , cancellationToken);

    /// <summary>
    /// Scans every entity linearly for a matching ObjectId. If more than one matches, the first in
    /// session order wins.
    /// </summary>
    public async Task<IMeasureEntity> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
        => await Task.Run(()
                => (_measurementSession.AllMeasureEntities
                        .FirstOrDefault(c => c.ObjectId == request.ObjectId)
                    ?? throw DataNotFoundException.MeasureEntity())
                    .ToMeasureEntity()
            , cancellationToken);

    public async Task<IMeasureEntity> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken = default)
        => await Task.Run(()
                =>
            {
                // Guid.Parse throws before any lookup when Id is null or not a GUID, and that
                // exception is not turned into DataNotFoundException.
                var guid = Guid.Parse(request.Id);
                return (_measurementSession.AllMeasureEntities.FirstOrDefault(c => c.Id == guid)
                        ?? throw DataNotFoundException.MeasureEntity())
                    .ToMeasureEntity();
            }
            , cancellationToken);
    
    private static object _locker = new object();
}
