// Stand-in for the catalogue engine: where a storage's database is. Not the real engine.
namespace Welletec.Polynom.Engine.Orm.Interfaces;

public interface IStorageInfo
{
    string ProviderType { get; }

    string DataSource { get; }

    int Port { get; }

    string InitialCatalog { get; }
}
