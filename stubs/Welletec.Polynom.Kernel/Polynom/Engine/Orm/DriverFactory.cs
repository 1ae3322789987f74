// Stand-in for the catalogue engine: makes the driver of a storage. Not the real engine.
using Welletec.Polynom.Common;
using Welletec.Polynom.Engine.Orm.DbContext;
using Welletec.Polynom.Engine.Orm.Interfaces;
using Welletec.Polynom.StorageService;

namespace Welletec.Polynom.Engine.Orm;

/// <summary>
/// Makes the driver of a storage, for a login that signs in to it (see <see cref="StorageServer.SignIn"/>). The
/// stand-in's storages live in memory, so every kind of database system gets the in-memory driver; the password is
/// not kept.
/// </summary>
public static class DriverFactory
{
    public static IDriver Create(string providerType, string dataSource, int port, string initialCatalog, bool integratedSecurity,
        string userId, string password, string schemaName)
    {
        StorageServer.SignIn(initialCatalog, userId, password, integratedSecurity);
        return new InMemoryDriver(providerType, dataSource, port, initialCatalog, schemaName);
    }

    public static IDriver Create(DbmsTypes providerType, string dataSource, int port, string initialCatalog, bool integratedSecurity,
        string userId, string password, string schemaName)
    {
        return Create(providerType.ToString(), dataSource, port, initialCatalog, integratedSecurity, userId, password, schemaName);
    }
}
