// Stand-in for the catalogue engine: the database of a storage. Not the real engine.
using System.Data;

namespace Welletec.Polynom.Engine.Orm.Interfaces;

public interface IDatabase
{
    ISchema Schema { get; }

    ISchema CreateSchema(string name);

    IQuery CreateQuery(IReadonlyTransactionScope transactionScope, string commandText);

    /// <summary> A table of the given columns that lives outside the schema, for one command. </summary>
    ITable CreateVirtualTable(params string[] columnNames);

    /// <summary> Makes the virtual table ready to receive rows. </summary>
    void CreateVirtualTable(IReadonlyTransactionScope transactionScope, ITable table);

    void DropTable(IDbConnection connection, IDbTransaction transaction, ITable table);
}
