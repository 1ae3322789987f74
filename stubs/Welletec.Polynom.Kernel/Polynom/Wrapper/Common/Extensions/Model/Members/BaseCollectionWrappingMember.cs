// Stand-in for the catalogue engine: the base of the members that show a collection as a collection of other objects. Not the real engine.
using System.Collections;
using System.Collections.Specialized;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;

/// <summary>
/// Shows the items of a source collection, each turned by <see cref="GetModelItem"/>. The items are read from the
/// source on every enumeration, so the member always shows what the source holds.
/// </summary>
public abstract class BaseCollectionWrappingMember<TSource, TResult> : IBaseCollectionWrappingMember<TResult>, IModelCollection<TResult>, IPublisher
{
    private readonly Func<IEnumerable<TSource>> _sourceFunc;

    protected BaseCollectionWrappingMember(IPublisher dataCollection, ISubscriptionsManager subscriptionsManager, object owner, string propertyName)
        : this(null, dataCollection, subscriptionsManager, owner, propertyName)
    {
    }

    protected BaseCollectionWrappingMember(Func<IEnumerable<TSource>> sourceFunc, IPublisher dataCollection, ISubscriptionsManager subscriptionsManager,
        object owner, string propertyName, Func<IList<IPublisher>> publishersFunc = null, Func<Event, bool> eventFilter = null)
    {
        _sourceFunc = sourceFunc;
        DataCollection = dataCollection;
        if (dataCollection is INotifyCollectionChanged notifyingCollection)
        {
            notifyingCollection.CollectionChanged += OnDataCollectionChanged;
        }
    }

    /// <summary> Raised after the source collection changed. </summary>
    public event NotifyCollectionChangedEventHandler CollectionChanged;

    /// <summary> The source collection. </summary>
    public IPublisher DataCollection { get; }

    public IModelCollection<TResult> Collection => this;

    public IEnumerator<TResult> GetEnumerator()
    {
        RecalculateCollectionOverride();
        var source = _sourceFunc != null ? _sourceFunc() : DataCollection as IEnumerable<TSource>;
        return (source ?? Enumerable.Empty<TSource>()).Select(GetModelItem).ToList().GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    private void OnDataCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // The items are turned anew on every enumeration, so the change is passed on as a reset.
        CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }

    /// <summary> The object shown for <paramref name="dataItem"/>. </summary>
    protected abstract TResult GetModelItem(TSource dataItem);

    /// <summary> Called before the items are read, so that a derived source computes its items again. </summary>
    protected virtual void RecalculateCollectionOverride()
    {
    }
}
