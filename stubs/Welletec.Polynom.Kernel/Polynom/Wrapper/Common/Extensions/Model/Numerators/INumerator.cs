// Stand-in for the catalogue engine: a numerator. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Numerators
{
    public interface INumerator
    {
    }
}
