// Stand-in for the catalogue engine: a copy of many rows into a table. Not the real engine.
using System.Data;

namespace Welletec.Polynom.Engine.Orm.Interfaces;

public interface IBulkCopyQuery
{
    /// <summary> Adds every row of the reader to the table, by column name. </summary>
    void Execute(IReadonlyTransactionScope transactionScope, IDataReader reader, CommandBehavior behavior);
}
