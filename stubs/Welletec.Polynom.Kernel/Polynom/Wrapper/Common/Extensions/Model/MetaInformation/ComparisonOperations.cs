// Stand-in for the catalogue engine: ComparisonOperations, the operations every kind of search condition compares with. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    /// <summary>
    /// The codes of the operations that conditions of every kind know; a condition keeps its operation as such a code.
    /// </summary>
    public static class ComparisonOperations
    {
        public const int Equal = 1;
    }
}
