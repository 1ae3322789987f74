/*
 * Turns every measure entity in an IMeasurementSession into one JSON string. Each entity is
 * converted with ToAllMeasureEntity, the results are wrapped in an AllMeasurement, and the whole
 * is serialized inside Task.Run with the caller's token.
 */
using System.Text.Json;
using Welletec.Polynom.Api.Measurement;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository.Anonymous;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Measurements;
using Welletec.Polynom.Web.Api.Data.Models.Measurements.All;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;
using Welletec.Polynom.Web.Api.Data.Json;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Measurement.Anonymous;

public class AnonymousMeasureRepository : IAnonymousMeasureRepository
{
    private readonly ILogger<AnonymousMeasureRepository> _logger;
    private readonly IMeasurementSession _measurementSession;

    public AnonymousMeasureRepository(ILogger<AnonymousMeasureRepository> logger,
        IMeasurementSession measurementSession)
    {
        _logger = logger;
        _measurementSession = measurementSession;
    }

    public async Task<string> GetAllAsync(CancellationToken cancellationToken = default)
        => await Task.Run(()
                =>
            {
                // No sorting is applied here, unlike MeasureRepository.GetAllAsync, so the JSON
                // keeps the session's enumeration order.
                var entities = _measurementSession.AllMeasureEntities.Select(c => c.ToAllMeasureEntity()).ToList();
                // Serializing with the shared PolynomJsonOptions.Options keeps the naming and
                // converters the same as the other JSON this layer produces.
                var str = JsonSerializer.Serialize(new AllMeasurement
                {
                    Enities = entities
                }, PolynomJsonOptions.Options);

                return str;
            }
            , cancellationToken);
}
