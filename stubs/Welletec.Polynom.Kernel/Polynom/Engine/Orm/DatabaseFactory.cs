// Stand-in for the catalogue engine: makes the in-memory database of a storage. Not the real engine.
using Welletec.Polynom.Common.Cache;
using Welletec.Polynom.Engine.Orm.DbContext;
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.Engine.Orm;

public static class DatabaseFactory
{
    /// <summary>
    /// The databases made, by storage key and model hash. They hold their rows in memory, so they are kept for
    /// the life of the process.
    /// </summary>
    public static ObjectCache<KeyValuePair<Guid, Guid>, IDatabase> DatabaseCache { get; } = new(TimeSpan.MaxValue);

    /// <summary>
    /// Makes a database; the stand-in's database lives in memory, so it asks nothing of the driver.
    /// </summary>
    public static IDatabase Create(IDriver driver)
    {
        return new InMemoryDatabase();
    }
}
