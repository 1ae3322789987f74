// Stand-in for the catalogue engine: a guid value. Not the real engine.
namespace Welletec.Polynom.Common.Values.Guid
{
    /// <summary>
    /// A guid property value.
    /// </summary>
    public interface IGuidValue : IAbstractValue
    {
    }
}
