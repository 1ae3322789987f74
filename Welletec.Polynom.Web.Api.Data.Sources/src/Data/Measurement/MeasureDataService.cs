/*
 * Builds one JSON document listing the session's measure entities. Each wrapper entity is
 * projected with ToAllMeasureEntity, and the list is sorted by Name. The result is wrapped in an
 * AllMeasurement and serialized with the shared PolynomJsonOptions, so the string format follows
 * those options.
 */
using System.Text.Json;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Client.Json;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Measurement;

public class MeasureDataService(ILogger<MeasureDataService> logger, ISession session)
    : DataService<NamedObject>(session), IMeasureDataService
{
    private readonly ILogger<MeasureDataService> _logger = logger;

    public async Task<string> GetAllAsync(
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // Sorting happens after projection, so it uses the projected Name. OrderBy is stable, so
        // entities with equal names keep their session order. An empty session yields an
        // AllMeasurement with an empty Entities list.
        var entities = Session.Objects.AllMeasureEntities
            .Select(c => c.ToAllMeasureEntity())
            .OrderBy(c => c.Name)
            .ToList();
        return JsonSerializer.Serialize(new AllMeasurement
        {
            Entities = entities
        }, PolynomJsonOptions.Options);
    }
}
