// Stand-in for the catalogue engine: the registry of the common model. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model
{
    public interface ICommonModelRegistry
    {
    }
}
