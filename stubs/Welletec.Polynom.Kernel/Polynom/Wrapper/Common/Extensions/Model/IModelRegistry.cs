// Stand-in for the catalogue engine: the factories and registers of a model. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

public interface IModelRegistry
{
}
