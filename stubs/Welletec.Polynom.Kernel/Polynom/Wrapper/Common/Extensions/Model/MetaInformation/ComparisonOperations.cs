// Stand-in for the catalogue engine: ComparisonOperations, the operations a search condition compares with. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    public enum ComparisonOperations
    {
        Equal = 0,
    }
}
