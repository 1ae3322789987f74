// Stand-in for the catalogue engine: a view. Not the real engine.
namespace Welletec.Polynom.Engine.Orm.Interfaces;

public interface IView : IColumnSource
{
    void SetSelectStatement(ISqlSelectBuilder select);

    ISqlSelectBuilder CreateSelectCommand();
}
