// Stand-in for the catalogue engine: how a condition joins the conditions before it. Not the real engine.
namespace Welletec.Polynom.Engine.Common.Search;

public enum LogicalOperator
{
    And
}
