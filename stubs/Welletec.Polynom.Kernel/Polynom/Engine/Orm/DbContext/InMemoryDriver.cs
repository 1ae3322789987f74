// Stand-in for the catalogue engine: the driver of a storage whose database is held in memory. Not the real engine.
using System.Data;
using System.Security.Cryptography;
using System.Text;
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.Engine.Orm.DbContext;

/// <summary>
/// Names the storage (server, port, database, schema) and reads the values of rows held in memory. The storage's
/// key is computed from its name, so two drivers of one storage share its database.
/// </summary>
public class InMemoryDriver : IDriver
{
    public InMemoryDriver(string providerType, string dataSource, int port, string initialCatalog, string schemaName)
    {
        ProviderType = providerType;
        DataSource = dataSource;
        Port = port;
        InitialCatalog = initialCatalog;
        SchemaName = schemaName;
        VaultKey = new Guid(MD5.HashData(Encoding.UTF8.GetBytes($"{dataSource}|{port}|{initialCatalog}|{schemaName}".ToUpperInvariant())));
    }

    public string ProviderType { get; }

    public string DataSource { get; }

    public int Port { get; }

    public string InitialCatalog { get; }

    public string SchemaName { get; }

    public Guid VaultKey { get; }

    public IReadonlyTransactionScope EnsureReadonlyTransactionScope(IsolationLevel isolationLevel)
    {
        return new InMemoryTransactionScope();
    }

    public int ConvertToInt32(object value)
    {
        return Convert.ToInt32(value);
    }

    public short ConvertToInt16(object value)
    {
        return Convert.ToInt16(value);
    }

    public object GetValue(IDataRecord record, int ordinal)
    {
        var value = record.GetValue(ordinal);
        return value is DBNull ? null : value;
    }

    public Guid GetGuidValue(IDataRecord record, int ordinal)
    {
        return GetValue(record, ordinal) switch
        {
            null => Guid.Empty,
            Guid guid => guid,
            byte[] bytes => new Guid(bytes),
            var other => Guid.Parse(other.ToString()!)
        };
    }

    public byte[] GetBinaryValue(IDataRecord record, int ordinal)
    {
        return (byte[])GetValue(record, ordinal);
    }

    public object GetTextValue(IDataRecord record, int ordinal)
    {
        return GetValue(record, ordinal);
    }

    public double GetDoubleValue(IDataRecord record, int ordinal)
    {
        return Convert.ToDouble(GetValue(record, ordinal));
    }
}
