using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Welletec.Polynom.Export.Services;

/// <summary>
/// Cache service containing all needed for export data between Filter and GetData requests 
/// </summary>
public class ExportDataCache
{
    /// <summary>
    /// This field is public, so code outside this class can change it without resetting any timer.
    /// </summary>
    public ConcurrentDictionary<string, object> _exportData = new();
    private readonly TimeSpan _period = TimeSpan.FromMinutes(10);
    private readonly ConcurrentDictionary<string, CancellationTokenSource> _timerCtsByKey = new();
    /// <summary>
    /// Cache data.
    /// Updates if already exist.
    /// </summary>
    public void SetOrUpdateData(string dictKey, object data, ISession session)
    {
        // Overwriting an entry also restarts its expiry timer below.
        _exportData[dictKey] = data;
        StartRemoveDataTimer(session, dictKey);
    }

    /// <summary>
    /// Get data from cache and cast to needed type.
    /// </summary>
    /// <returns>Data of needed type</returns>
    public T? GetData<T>(string dictKey) where T : class
    {
        if (_exportData.TryGetValue(dictKey, out var value))
        {
            if (value is T result)
            {
                return result;
            }
        }

        // A missing or wrongly typed entry gives an empty List<> when T is a List, and null
        // otherwise, so list callers never receive null.
        if (typeof(T).IsGenericType && typeof(T).GetGenericTypeDefinition() == typeof(List<>))
        {
            return (T)Activator.CreateInstance(typeof(T))!;
        }

        return null;
    }

    /// <summary>
    /// Remove all data
    /// </summary>
    public void RemoveData(string dictKey)
    {
        _exportData.TryRemove(dictKey, out _);
    }

    private void ClearData()
    {
        _exportData.Clear();
    }

    /// <summary>
    /// Timer for auto data clear
    /// </summary>
    /// <returns></returns>
    public async Task RemoveDataTimerAsync(string dictKey, ISession session, CancellationToken cancellationToken)
    {
        using var timer = new PeriodicTimer(_period);
        try
        {
            // Checks once every 10 minutes and removes the entry only after the session is null or
            // inactive. Data for an active session stays indefinitely.
            while (await timer.WaitForNextTickAsync(cancellationToken))
            {
                if (session == null || !session.IsActive)
                {
                    RemoveData(dictKey);
                    break;
                }
            }
        }
        catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
        {
            // выход по отмене/диспозу
        }
        finally
        {
            // This runs on cancellation too, so it can remove a newer timer's source stored under
            // the same key. That newer timer still runs, but it can no longer be cancelled.
            _timerCtsByKey.TryRemove(dictKey, out _);
        }
    }

    public void StartRemoveDataTimer(ISession session, string dictKey)
    {
        var cts = new CancellationTokenSource();

        // если на dictKey уже был таймер — останавливаем его
        if (_timerCtsByKey.TryRemove(dictKey, out var old))
        {
            // The old timer is cancelled and disposed before the new one is stored, leaving at
            // most one live timer per key.
            old.Cancel();
            old.Dispose();
        }

        _timerCtsByKey[dictKey] = cts;

        // fire-and-forget
        _ = RemoveDataTimerAsync(dictKey, session, cts.Token);
    }
}
