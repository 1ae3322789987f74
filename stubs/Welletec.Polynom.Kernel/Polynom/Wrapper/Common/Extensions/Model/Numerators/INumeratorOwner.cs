// Stand-in for the catalogue engine: an owner of numerators. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Numerators
{
    public interface INumeratorOwner
    {
    }
}
