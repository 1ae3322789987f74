/*
 * Returns the injected measurement session serialized as JSON through its ToJson call, with no
 * lookup, filtering or sorting. The logger is stored alongside it.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository.Anonymous;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Measurement.Anonymous;

/// <inheritdoc cref="IAnonymousMeasureDataService" />
public class AnonymousMeasureDataService : IAnonymousMeasureDataService
{
    private readonly ILogger<AnonymousMeasureDataService> _logger;
    private readonly IMeasurementSession _measurementSession;
    
    public AnonymousMeasureDataService(ILogger<AnonymousMeasureDataService> logger, IMeasurementSession measurementSession)
    {
        _logger = logger;
        _measurementSession = measurementSession;
    }

    /// <inheritdoc />
    public async Task<string> GetAllAsync(CancellationToken cancellationToken = default)
    {
        // Awaiting an already completed task keeps the async signature while ToJson runs
        // synchronously on the calling thread.
        await Task.CompletedTask;
        return _measurementSession.ToJson();
    }
}
