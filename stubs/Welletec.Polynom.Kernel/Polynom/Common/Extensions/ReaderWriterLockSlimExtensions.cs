// Stand-in for the catalogue engine: read and write sections of a lock as disposable scopes. Not the real engine.
namespace Welletec.Polynom.Common.Extensions;

public static class ReaderWriterLockSlimExtensions
{
    /// <summary>
    /// Enters read mode; disposing the result leaves it.
    /// </summary>
    public static IDisposable EnterRead(this ReaderWriterLockSlim slim)
    {
        slim.EnterReadLock();
        return new Scope(slim.ExitReadLock);
    }

    /// <summary>
    /// Enters write mode; disposing the result leaves it.
    /// </summary>
    public static IDisposable EnterWrite(this ReaderWriterLockSlim slim)
    {
        slim.EnterWriteLock();
        return new Scope(slim.ExitWriteLock);
    }

    private sealed class Scope(Action exit) : IDisposable
    {
        private Action _exit = exit;

        public void Dispose()
        {
            Interlocked.Exchange(ref _exit, null)?.Invoke();
        }
    }
}
