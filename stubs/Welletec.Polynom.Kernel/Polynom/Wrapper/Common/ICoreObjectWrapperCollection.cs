// Stand-in for the catalogue engine: the stored objects a role of a stored object leads to. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common;

public interface ICoreObjectWrapperCollection<out T> : IEnumerable<T>
{
}
