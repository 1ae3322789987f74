// Stand-in for the catalogue engine: the registry of the storage model. Not the real engine.
namespace Welletec.Polynom.Wrapper.Storage.Extensions.Model
{
    public interface IStorageModelRegistry
    {
    }
}
