/*
 * Wraps each item of a lower-level source collection in a model object through the wrapping
 * factory and casts it to the result type. Both constructors pass everything except the factory to
 * the base class; the second one also accepts a source delegate, extra publishers and an event
 * filter. Recalculation is forwarded to the data collection when it is a derived collection.
 */
using System;
using System.Collections.Generic;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    public class CollectionWrappingMember<TSource, TResult> : BaseCollectionWrappingMember<TSource, TResult>, ICollectionWrappingMember<TResult>
    {
        private readonly IWrappingFactory _wrappingFactory;

        public CollectionWrappingMember(
            IPublisher dataCollection,
            ISubscriptionsManager subscriptionsManager,
            IWrappingFactory wrappingFactory,
            object owner,
            string propertyName) :
            base(dataCollection, subscriptionsManager, owner, propertyName)
        {
            _wrappingFactory = wrappingFactory;
        }

        public CollectionWrappingMember(
            Func<IEnumerable<TSource>> sourceFunc,
            IPublisher dataCollection, 
            ISubscriptionsManager subscriptionsManager,
            IWrappingFactory wrappingFactory,
            object owner, 
            string propertyName, 
            Func<IList<IPublisher>> publishersFunc = null,
            Func<Event, bool> eventFilter = null) : 
             base(sourceFunc, dataCollection, subscriptionsManager, owner, propertyName, publishersFunc,
            eventFilter)
        {
            _wrappingFactory = wrappingFactory;
        }
        
       protected override TResult GetModelItem(TSource dataItem)
        {
            // The factory result is cast directly, so an object that is not a TResult throws
            // InvalidCastException.
            var wrapper = _wrappingFactory.Create(dataItem);
            return (TResult) wrapper;
        }

        protected override void RecalculateCollectionOverride()
        {
            // Only derived collections are recalculated; any other data collection is left as it
            // is.
            if (DataCollection is IDerivedModelCollection<TSource> derivedModelCollection)
            {
                derivedModelCollection.Calculate();
            }
        }
    }
}
