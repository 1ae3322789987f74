/*
 * Looks up measure units in the injected measurement session and converts them to the API's
 * IMeasureUnit shape through MeasureUnitMapper. Each method runs its synchronous session query on
 * the thread pool via Task.Run and throws DataNotFoundException when nothing matches, so callers
 * never receive null. The methods share only the session and need no call order.
 */
using Welletec.Polynom.Api.Measurement;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository.Anonymous;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Measurements;
using Microsoft.Extensions.Logging;
using System.Linq;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Measurement.Anonymous;

/// <inheritdoc/>
public class AnonymousMeasureUnitRepository : IAnonymousMeasureUnitRepository
{
    private readonly IMeasurementSession _measurementSession;
    private readonly ILogger<AnonymousMeasureUnitRepository> _logger;

    /// <inheritdoc/>
    public AnonymousMeasureUnitRepository(ILogger<AnonymousMeasureUnitRepository> logger, IMeasurementSession measurementSession)
    {
        _logger = logger;
        _measurementSession = measurementSession;
    }

    /// <inheritdoc/>
    public async Task<IMeasureUnit> GetByCodeAsync(string code, CancellationToken cancellationToken = default)
    {
        // The token only stops the work from starting; a lookup already running is not
        // interrupted.
        return await Task.Run(() =>
        {
            // A null result from the code lookup becomes a not-found error here.
            var unit = _measurementSession.GetByCode<Welletec.Polynom.Api.IMeasureUnit>(code) ?? throw DataNotFoundException.MeasureUnit();
            return MeasureUnitMapper.ToMeasureUnit(unit);
        }, cancellationToken);
    }

    /// <inheritdoc/>
    public async Task<IMeasureUnit> GetByIdAsync(int id, IdentifiableObjectType typeId, CancellationToken cancellationToken = default)
    {
        return await Task.Run(() =>
        {
            // Units from every entity are flattened and the first with a matching ObjectId is
            // taken, so if two entities share an id, session order decides; typeId is not
            // consulted.
            var unit = _measurementSession.AllMeasureEntities.SelectMany(c => c.Units).FirstOrDefault(c => c.ObjectId == id) ?? throw DataNotFoundException.MeasureEntity();
            return MeasureUnitMapper.ToMeasureUnit(unit);
        }, cancellationToken);
    }

    /// <inheritdoc/>
    public async Task<List<IMeasureUnit>> GetUnitsByEntityIdAsync(int id, CancellationToken cancellationToken = default)
    {
        return await Task.Run(() =>
        {
            var measureEntity = _measurementSession.AllMeasureEntities.FirstOrDefault(c => c.ObjectId == id) ?? throw DataNotFoundException.MeasureEntity();
            // Sorting happens after mapping, so the order follows the mapped Name; an entity with
            // no units yields an empty list.
            return measureEntity.Units.Select(c => MeasureUnitMapper.ToMeasureUnit(c)).OrderBy(c => c.Name).ToList();
        }, cancellationToken);
    }
}
