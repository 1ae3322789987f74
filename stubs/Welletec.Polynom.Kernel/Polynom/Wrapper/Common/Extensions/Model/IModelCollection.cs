// Stand-in for the catalogue engine: a collection of model objects. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

public interface IModelCollection<out T> : IEnumerable<T>
{
    int Count { get; }

    IReadOnlyList<T> GetRange(int index, int count);
}
