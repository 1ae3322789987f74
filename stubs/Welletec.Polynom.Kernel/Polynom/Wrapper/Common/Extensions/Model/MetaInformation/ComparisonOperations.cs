// Stand-in for the catalogue engine: the comparison a search condition makes. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    public enum ComparisonOperations
    {
        Equal
    }
}
