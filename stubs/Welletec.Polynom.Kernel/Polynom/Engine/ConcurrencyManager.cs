// Stand-in for the catalogue engine: the exclusive mode of the storages of this process. Not the real engine.
using Welletec.Polynom.Engine.Concurrency.Exceptions;
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.Engine;

/// <summary>
/// Knows which storage is held in exclusive mode, and by which session: one session at a time may hold a storage.
/// </summary>
public class ConcurrencyManager : IConcurrencyManager
{
    private static readonly Dictionary<Guid, object> ExclusiveHolders = new();

    private readonly IDriver _driver;

    public ConcurrencyManager(IDriver driver)
    {
        _driver = driver;
    }

    public bool IsExclusiveMode
    {
        get
        {
            lock (ExclusiveHolders)
            {
                return ExclusiveHolders.ContainsKey(_driver.VaultKey);
            }
        }
    }

    /// <summary> Whether <paramref name="session"/> holds the storage in exclusive mode. </summary>
    public bool IsHeldBy(object session)
    {
        lock (ExclusiveHolders)
        {
            return ExclusiveHolders.TryGetValue(_driver.VaultKey, out var holder) && ReferenceEquals(holder, session);
        }
    }

    /// <summary> Takes exclusive mode for the session; refused while another session holds it. </summary>
    public void Take(object session)
    {
        lock (ExclusiveHolders)
        {
            if (ExclusiveHolders.TryGetValue(_driver.VaultKey, out var holder) && !ReferenceEquals(holder, session))
            {
                throw new ExclusiveStateConcurrencyException();
            }

            ExclusiveHolders[_driver.VaultKey] = session;
        }
    }

    /// <summary> Gives exclusive mode up, if the session holds it. </summary>
    public void Release(object session)
    {
        lock (ExclusiveHolders)
        {
            if (IsHeldBy(session))
            {
                ExclusiveHolders.Remove(_driver.VaultKey);
            }
        }
    }
}
