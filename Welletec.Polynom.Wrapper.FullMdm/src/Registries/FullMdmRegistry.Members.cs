using System;
using System.Collections.Generic;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Registries
{
    public partial class FullMdmRegistry
    {
        /// <summary>
        /// As <see cref="Interfaces.IFullMdmFactory.EnsureCollectionMember{TSource, TResult}"/>, but the
        /// source collection is read through the delegate, first when the member is made and again
        /// whenever it is recalculated; the member also follows the given publishers, for the
        /// events the filter lets through.
        /// </summary>
        public ICollectionWrappingMember<TResult> EnsureCollectionWrappingMember<TSource, TResult>(ref SoftReference<ICollectionWrappingMember<TResult>> member,
            Func<IModelCollection<TSource>> collection, object owner, string propertyName = null,
            Func<IList<IPublisher>> publishersFunc = null, Func<Event, bool> eventFilter = null)
        {
            if (member != null && member.TryGetTarget(out var collectionMember))
                return collectionMember;

            collectionMember = new CollectionWrappingMember<TSource, TResult>(() => collection(), collection(), SubscriptionsManager,
                Factory, owner, propertyName, publishersFunc, eventFilter);
            member = new SoftReference<ICollectionWrappingMember<TResult>>(collectionMember, TimeSpan.FromSeconds(30));
            return collectionMember;
        }
    }
}
