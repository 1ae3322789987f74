// Stand-in for the catalogue engine: something a select reads columns from (a table or a view). Not the real engine.
namespace Welletec.Polynom.Engine.Orm.Interfaces;

public interface IColumnSource
{
    string Name { get; }

    ColumnInfo GetColumnInfo(string name);
}
