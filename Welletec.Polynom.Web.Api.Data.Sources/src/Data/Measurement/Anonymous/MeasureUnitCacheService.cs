using System.Collections.Concurrent;
using System.Diagnostics;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;

using Microsoft.Extensions.Logging;
using IMeasureUnit = Welletec.Polynom.Web.Api.Client.Interfaces.IMeasureUnit;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Measurement.Anonymous;

/// <summary>
/// Сервис кеширования единиц измерений.
/// Все единицы измерений загружаются в кеш целиком при первом обращении.
/// </summary>
public class MeasureUnitCacheService
{
    private readonly ILogger<MeasureUnitCacheService> _logger;
    /// <summary>
    /// One lock covers both loading and invalidation, so a reset cannot interleave with a load in
    /// progress.
    /// </summary>
    private readonly object _locker = new();
    /// <summary>
    /// Volatile so the unlocked check in EnsureLoaded sees the flag written under the lock without
    /// taking it.
    /// </summary>
    private volatile bool _isLoaded;
    private ConcurrentDictionary<int, List<IMeasureUnit>>? _cache;

    public MeasureUnitCacheService(ILogger<MeasureUnitCacheService> logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// Получить отсортированный по имени список единиц измерения.
    /// </summary>
    /// <param name="entityId">Идентификатор</param>
    /// <param name="session">Сессия.</param>
    /// <param name="cancellationToken">Токен отмены</param>
    /// <returns>Список единиц измерений.</returns>
    public List<IMeasureUnit> GetUnitsByEntityId(int entityId, IMeasurementSession session, CancellationToken cancellationToken = default)
    {
        // Ленивая загрузка при первом обращении
        EnsureLoaded(session, cancellationToken);

        // Returns the cached list itself, keyed by entity ObjectId; a missing key gives a new
        // empty list.
        return _cache != null && _cache.TryGetValue(entityId, out var unit)
            ? unit
            : [];
    }

    /// <summary>
    /// Инвалидировать кэш единиц измерения.
    /// Обычно вызывается при изменении единиц измерения в базе данных.
    /// </summary>
    public void Invalidate()
    {
        lock (_locker)
        {
            // Clearing the cache before the flag leaves readers that pass the flag check with an
            // empty result, not stale data.
            _cache = null;
            _isLoaded = false;
            _logger.LogInformation("Measure unit cache invalidated.");
        }
    }

    /// <summary>
    /// Предзагрузить кэш.
    /// Метод можно вызвать в фоне сразу после старта приложения.
    /// </summary>
    public void Warmup(IMeasurementSession session)
    {
        EnsureLoaded(session, CancellationToken.None);
    }

    private void EnsureLoaded(IMeasurementSession session, CancellationToken cancellationToken)
    {
        // Fast path once loaded; only the first callers contend for the lock.
        if (_isLoaded)
        {
            return;
        }

        lock (_locker)
        {
            // Checked again under the lock, so threads that waited while another loaded do not
            // load a second time.
            if (_isLoaded)
            {
                return;
            }

            // A cancelled load throws before _cache and _isLoaded are assigned, so the next call
            // starts the load again.
            cancellationToken.ThrowIfCancellationRequested();

            _logger.LogInformation("Loading measure units into cache...");

            var stopwatch = Stopwatch.StartNew();

            var groups = session.AllMeasureEntities;

            // Built in a local and published only when complete, so readers never see a
            // half-filled dictionary.
            var cache = new ConcurrentDictionary<int, List<IMeasureUnit>>();

            foreach (var e in groups)
            {
                cancellationToken.ThrowIfCancellationRequested();
                var units = e.Units
                    .Select(c => MeasureUnitMapper.ToMeasureUnit(c))
                    .OrderBy(c => c.Name)
                    .ToList();
                // On a duplicate ObjectId the first entity's units are kept and later ones are
                // dropped.
                cache.TryAdd(e.ObjectId, units);
            }

            // _cache is set before _isLoaded, so a reader that sees the flag already finds the
            // dictionary.
            _cache = cache;
            _isLoaded = true;
            stopwatch.Stop();

            _logger.LogInformation(
                "Measure units cache loaded: {EntityCount} entities, {TotalUnits} total units in {ElapsedMs}ms",
                cache.Count,
                cache.Sum(c => c.Value.Count),
                stopwatch.ElapsedMilliseconds);
        }
    }
}
