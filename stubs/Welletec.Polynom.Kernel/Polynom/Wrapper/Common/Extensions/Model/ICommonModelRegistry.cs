// Stand-in for the catalogue engine: ICommonModelRegistry, the registry of the engine's common model. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model
{
    public interface ICommonModelRegistry
    {
    }
}
