/*
 * Serializes all measure entities in the ISession into a single JSON document. Reads run through
 * the base Run helper, each entity is converted with ToAllMeasureEntity, and the result is sorted
 * by Name and wrapped in an AllMeasurement.
 */
using System.Text.Json;
using Welletec.Polynom.Api;
using Welletec.Polynom.Api.Measurement;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Measurements;
using Welletec.Polynom.Web.Api.Data.Models.Measurements.All;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using MeasureEntity = Welletec.Polynom.Web.Api.Data.Models.Base.NamedObject;
using Welletec.Polynom.Web.Api.Data.Json;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Measurement;

public class MeasureRepository : Repository<MeasureEntity>, IMeasureRepository
{
    private readonly ILogger<MeasureRepository> _logger;

    public MeasureRepository(ILogger<MeasureRepository> logger, ISession session)
        : base(session)
    {
        _logger = logger;
    }

    public async Task<string> GetAllAsync(CancellationToken cancellationToken = default)
        => await Run(()
                =>
            {
                // OrderBy is stable, so entities with equal names keep their session order, and
                // repeated calls on an unchanged session give the same output.
                var entities = Session.Objects.AllMeasureEntities.Select(c => c.ToAllMeasureEntity())
                    .OrderBy(c => c.Name)
                    .ToList();
                var allMeasurement = new AllMeasurement
                {
                    Enities = entities
                };
                // The shared PolynomJsonOptions.Options keeps this output consistent with the
                // other JSON built in this layer, including the anonymous variant.
                var str = JsonSerializer.Serialize(allMeasurement, PolynomJsonOptions.Options);
                return str;
            }
            , cancellationToken);
}
