// Stand-in for the catalogue engine: a table of ids and the reader that fills it. Not the real engine.
using Welletec.Polynom.Engine.Orm.Interfaces;
using Welletec.Polynom.Engine.Orm.Interfaces.TypeReaders;

namespace Welletec.Polynom.Engine.Orm;

public class BulkCopyQueryData
{
    public BulkCopyQueryData(IdsDataReader reader)
    {
        Reader = reader;
    }

    public IdsDataReader Reader { get; }

    public ITable Table => Reader.Table;
}
