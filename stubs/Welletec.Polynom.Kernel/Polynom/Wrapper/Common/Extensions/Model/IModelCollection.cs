// Stand-in for the catalogue engine: a collection of model objects. Not the real engine.
using System.Collections.Specialized;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

public interface IModelCollection<out T> : IEnumerable<T>, IPublisher, INotifyCollectionChanged
{
    int Count => Enumerable.Count(this);

    IReadOnlyList<T> GetRange(int index, int count) => this.Skip(index).Take(count).ToList();

    IReadOnlyList<T> GetRange() => this.ToList();
}
