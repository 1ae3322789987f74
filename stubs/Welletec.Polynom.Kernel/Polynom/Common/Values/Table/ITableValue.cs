// Stand-in for the catalogue engine: a property value that is a table of values. Not the real engine.
namespace Welletec.Polynom.Common.Values.Table
{
    public interface ITableValue : IAbstractValue
    {
        /// <summary> The values, row by row. </summary>
        IAbstractValue[][] Value { get; }
    }
}
