// Stand-in for the catalogue engine: how a condition compares a column. Not the real engine.
namespace Welletec.Polynom.Engine.Common.Search;

public enum ComparisonMethod
{
    /// <summary> Equal to a value, a parameter or another column. </summary>
    Equal,
    /// <summary> Equal to one of the values of a list. </summary>
    InList
}
