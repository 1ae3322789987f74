// Stand-in for the catalogue engine: a table. Not the real engine.
namespace Welletec.Polynom.Engine.Orm.Interfaces;

public interface ITable : IColumnSource
{
    ISqlDialect Dialect { get; }

    ColumnCollection Columns { get; }

    IColumn CreateColumn(string name);

    IIndex CreatePrimaryKey(IEnumerable<IColumn> columns);

    IIndex CreateIndex();

    IIndex CreateIndex(IEnumerable<IColumn> columns);

    ISqlSelectBuilder CreateSelectCommand();

    IBulkCopyQuery CreateBulkCopyQuery();
}
