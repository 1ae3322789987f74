// Stand-in for the catalogue engine: a group of selects of the in-memory database, whose rows are joined. Not the real engine.
using Welletec.Polynom.Engine.Orm.Enums;
using Welletec.Polynom.Engine.Orm.Interfaces.TypeReaders;

namespace Welletec.Polynom.Engine.Orm.DbContext;

/// <summary>
/// Two selects whose rows are joined as the group type says; the columns are named as in the first.
/// </summary>
public class SqlSelectGroupBuilder : SqlSelectBuilder
{
    private readonly SelectGroupType _type;
    private readonly SqlSelectBuilder _first;
    private readonly SqlSelectBuilder _second;

    public SqlSelectGroupBuilder(InMemoryDatabase database, SelectGroupType type, SqlSelectBuilder first, SqlSelectBuilder second)
        : base(database, first.From.Table)
    {
        _type = type;
        _first = first;
        _second = second;
    }

    internal override RowsDataReader Execute(IReadOnlyDictionary<string, object> parameters)
    {
        var first = _first.Execute(parameters);
        var second = _second.Execute(parameters);
        return _type switch
        {
            SelectGroupType.UnionAll => new RowsDataReader(first.Names, first.Rows.Concat(second.Rows).ToList()),
            _ => throw new NotSupportedException(_type.ToString())
        };
    }

    public override string ToString()
    {
        return $"({_first}) UNION ALL ({_second})";
    }
}
