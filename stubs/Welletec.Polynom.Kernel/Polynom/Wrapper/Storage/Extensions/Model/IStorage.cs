// Stand-in for the catalogue engine: a storage. Not the real engine.
namespace Welletec.Polynom.Wrapper.Storage.Extensions.Model
{
    public interface IStorage
    {
    }
}
