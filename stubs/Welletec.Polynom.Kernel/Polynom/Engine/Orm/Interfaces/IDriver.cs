// Stand-in for the catalogue engine: the driver of the database a storage lives in. Not the real engine.
using System.Data;

namespace Welletec.Polynom.Engine.Orm.Interfaces;

public interface IDriver : IStorageInfo
{
    /// <summary> Identifies the storage. </summary>
    Guid VaultKey { get; }

    string SchemaName { get; }

    IReadonlyTransactionScope EnsureReadonlyTransactionScope(IsolationLevel isolationLevel);

    int ConvertToInt32(object value);

    short ConvertToInt16(object value);

    object GetValue(IDataRecord record, int ordinal);

    Guid GetGuidValue(IDataRecord record, int ordinal);

    byte[] GetBinaryValue(IDataRecord record, int ordinal);

    object GetTextValue(IDataRecord record, int ordinal);

    double GetDoubleValue(IDataRecord record, int ordinal);
}
