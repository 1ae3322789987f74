/*
 * Keeps live IPolynomApi channels in memory keyed by session id, each wrapped in a PolynomApiItem
 * that records the last UTC access time. Create builds a channel, and Contains and TryGet look
 * entries up and refresh their access time. Remove, Clear and Clean drop entries and log the
 * channel out. Every public operation takes the same lock, and because C# locks are re-entrant,
 * the methods that call Remove while holding it do not deadlock.
 */
using System.Collections.Concurrent;

using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Localization.Resources;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Services.PolynomApi;

/// <summary>
/// Класс элемента хранения сессии канала PolynomApi.
/// </summary>
public class PolynomApiItem
{
    #region Свойства

    /// <summary>
    /// Идентификатор сессии.
    /// </summary>
    public string Id => PolynomApi.SessionId;

    /// <summary>
    /// Время последнего доступа.
    /// </summary>
    public DateTime AccessTime { get; private set; }

    /// <summary>
    /// Реализация интерфейса IPolynomApi.
    /// </summary>
    public IPolynomApi PolynomApi { get; }

    #endregion

    #region Методы

    public PolynomApiItem(IPolynomApi api)
    {
        PolynomApi = api;
        // The time is taken in UTC, which is also what Clean compares against, so a new item
        // counts as just used.
        AccessTime = DateTime.UtcNow;
    }

    /// <summary>
    /// Обновление доступа.
    /// </summary>
    public void Update()
    {
        AccessTime = DateTime.UtcNow;
    }

    #endregion
}

/// <summary>
/// Сервис канала PolynomApi.
/// </summary>
public class PolynomApiService : IPolynomApiService
{
    #region Поля

    private readonly ILogger<PolynomApiService> _logger;

    private readonly ConcurrentDictionary<string, PolynomApiItem>
        _items = new();

    private readonly object _locker = new();

    #endregion

    #region Свойства

    private int Delay { get; } = 2;

    private IServiceProvider Services { get; }

    #endregion

    #region Методы

    public PolynomApiService(IServiceProvider services)
    {
        _logger = services.GetRequiredService<ILogger<PolynomApiService>>();
        Services = services;
    }

    /// <inheritdoc/>
    public int Count
    {
        get
        {
            lock (_locker)
            {
                return _items.Count;
            }
        }
    }

    /// <inheritdoc/>
    public bool Contains(string sessionId)
    {
        if (string.IsNullOrEmpty(sessionId))
            return false;

        lock (_locker)
        {
            if (_items.TryGetValue(sessionId, out var item))
            {
                if (item.PolynomApi.HasSession)
                {
                    // Refreshing the access time keeps a live entry out of Clean's idle check.
                    item.Update();
                    return true;
                }

                // Удаляем, если сессия Api уже разорвана
                Remove(sessionId);
            }
            return false;
        }
    }

    /// <inheritdoc/>
    public bool TryGet(string sessionId, out IPolynomApi api)
    {
        api = null;

        if (string.IsNullOrEmpty(sessionId))
            return false;

        lock (_locker)
        {
            // Unlike Contains, this returns the stored channel without checking HasSession, and
            // still refreshes its access time.
            if (_items.TryGetValue(sessionId, out var item))
            {
                api = item.PolynomApi;
                item.Update();
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Создать сессию.
    /// </summary>
    /// <param name="sessionId">Идентификатор сессии, если задан - производится попытка использовать именно его.</param>
    public IPolynomApi Create(string sessionId = null)
    {
        lock (_locker)
        {
            Guid id;
            if (string.IsNullOrEmpty(sessionId))
            {
                // With no id, a fresh Guid is generated. A non-empty id that is not a Guid throws
                // ArgumentException before any channel is created.
                id = Guid.NewGuid();
            }
            else if (!Guid.TryParse(sessionId, out id))
            {
                throw new ArgumentException(ErrorStrings.InvalidStorageId);
            }
            var api = new PolynomApi(id, Services, Services.GetRequiredService<IPolynomApiEventsHub>());
            var item = new PolynomApiItem(api);
            // The key is the channel's own SessionId, the same value PolynomApiItem.Id returns, so
            // Remove(item.Id) in Clear and Clean finds the entry.
            _items.TryAdd(api.SessionId, item);
            return api;
        }
    }

    /// <inheritdoc/>
    public bool Remove(string sessionId)
    {
        if (string.IsNullOrEmpty(sessionId))
            return false;

        lock (_locker)
        {
            if (_items.Remove(sessionId, out var item))
            {
                // Logout runs only when an entry was actually removed, so an unknown or already
                // removed id has no side effect.
                item.PolynomApi.Logout();
                return true;
            }
            return false;
        }
    }

    /// <inheritdoc/>
    public void Clear()
    {
        lock (_locker)
        {
            // ToList copies the values so Remove can delete from the dictionary during the loop.
            foreach (var item in _items.Values.ToList())
                Remove(item.Id);
        }
    }

    /// <inheritdoc/>
    public void Clean()
    {
        lock (_locker)
        {
            // With Delay at 2, an item last accessed 2.5 hours ago is older than now minus 2 hours
            // and is removed. One touched 30 minutes ago stays unless its channel has lost its
            // session.
            var attemptTime = DateTime.UtcNow.AddHours(-1 * Delay);
            foreach (var item in _items.Values.ToList())
            {
                if (item.AccessTime < attemptTime || !item.PolynomApi.HasSession)
                {
                    _logger.LogWarning($"Deleting a session {item.Id} due to inactivity. PolynomSessionId = {item.PolynomApi.SessionId}.");
                    Remove(item.Id);
                }
            }
        }
    }

    #endregion
}
