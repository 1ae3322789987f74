/*
 * Connects a published data collection to a model collection. The base class follows the data
 * collection and asks this subclass for a model item for each source item. That item is produced
 * by the wrapping factory and cast to TResult. Recalculation only does work when the data
 * collection is a derived model collection.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

/// <summary>
///     Реализация обёртки над <see cref="IBaseCollectionWrappingMember{TResult}" />.
/// </summary>
/// <typeparam name="TSource">
///     Тип, обёрнутый в модель из Core для коллекции <see cref="IBaseCollectionWrappingMember{TResult}" />.
/// </typeparam>
/// <typeparam name="TResult">
///     Тип модели.
/// </typeparam>
public class CollectionWrappingMember<TSource, TResult> : BaseCollectionWrappingMember<TSource, TResult>,
    ICollectionWrappingMember<TResult>
{
    /// <summary>
    /// The factory that turns source items into model items inside GetModelItem.
    /// </summary>
    private readonly IWrappingFactory _wrappingFactory;

    /// <remarks />
    public CollectionWrappingMember(
        IPublisher dataCollection,
        ISubscriptionsManager subscriptionsManager,
        IWrappingFactory wrappingFactory,
        object owner,
        string propertyName)
        : base(dataCollection, subscriptionsManager, owner, propertyName)
    {
        _wrappingFactory = wrappingFactory;
    }

    /// <inheritdoc />
    protected override TResult GetModelItem(TSource dataItem)
    {
        // The factory's result is cast directly. An object that is not a TResult throws
        // InvalidCastException here rather than being skipped.
        return (TResult)_wrappingFactory.Create(dataItem);
    }

    /// <inheritdoc />
    protected override void RecalculateCollectionOverride()
    {
        // Other kinds of data collection are left untouched; only a derived model collection is
        // asked to Calculate.
        if (DataCollection is IDerivedModelCollection<TSource> derivedModelCollection)
        {
            derivedModelCollection.Calculate();
        }
    }
}
