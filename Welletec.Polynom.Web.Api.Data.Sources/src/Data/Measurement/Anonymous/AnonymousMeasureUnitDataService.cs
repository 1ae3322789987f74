/*
 * Looks up measure units through an IMeasurementSession and maps them to client models. Lookups by
 * code and by id read the session directly. Units of one measure entity come from the shared
 * MeasureUnitCacheService, which loads every entity once and reuses the result. Every method
 * throws DataNotFoundException instead of returning null or an empty list.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository.Anonymous;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Exceptions;

using Microsoft.Extensions.Logging;
using IMeasureUnit = Welletec.Polynom.Web.Api.Client.Interfaces.IMeasureUnit;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Measurement.Anonymous;

public class AnonymousMeasureUnitDataService : IAnonymousMeasureUnitDataService
{
    private readonly ILogger<AnonymousMeasureUnitDataService> _logger;
    private readonly IMeasurementSession _measurementSession;
    private readonly MeasureUnitCacheService _cacheService;

    public AnonymousMeasureUnitDataService(
        ILogger<AnonymousMeasureUnitDataService> logger,
        IMeasurementSession measurementSession,
        MeasureUnitCacheService cacheService)
    {
        _logger = logger;
        _measurementSession = measurementSession;
        _cacheService = cacheService;
    }

    public async Task<IMeasureUnit> GetByCodeAsync(string code, CancellationToken cancellationToken = default)
    {
        // Work is synchronous; the cancellation token is not checked here.
        await Task.CompletedTask;
        // The code is resolved with the wrapper unit type, and a null result becomes the
        // measure-unit not-found error.
        var measureUnit = _measurementSession.GetByCode<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureUnit>(code) 
                          ?? throw DataNotFoundException.MeasureUnit();
        return MeasureUnitMapper.ToMeasureUnit(measureUnit);
    }

    public async Task<IMeasureUnit> GetByIdAsync(int id, IdentifiableObjectType typeId, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // typeId is not used. The search scans the units of every entity, the first unit with a
        // matching ObjectId wins, and no match raises the measure-entity error.
        var measureUnit = _measurementSession.AllMeasureEntities
                              .SelectMany(c => c.Units)
                              .FirstOrDefault(c => c.ObjectId == id) 
                          ?? throw DataNotFoundException.MeasureEntity();
        
        return MeasureUnitMapper.ToMeasureUnit(measureUnit);
    }

    public async Task<List<IMeasureUnit>> GetUnitsByEntityIdAsync(int id, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // The cache is filled from this session on the first call and reused afterwards, so the
        // units come sorted by name. An unknown entity id and an entity with no units both give an
        // empty list, and both throw.
        var apiMeasureUnits = _cacheService.GetUnitsByEntityId(id, _measurementSession, cancellationToken);

        if (apiMeasureUnits.Count == 0)
        {
            throw DataNotFoundException.MeasureEntity();
        }

        return apiMeasureUnits;
    }
}
