// Stand-in for the catalogue engine: a data patch of a storage. Not the real engine.
namespace Welletec.Polynom.Wrapper.Storage.Extensions.Model
{
    public interface IDataPatch
    {
    }
}
