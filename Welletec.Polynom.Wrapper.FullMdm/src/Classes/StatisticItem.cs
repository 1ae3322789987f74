/*
 * Exposes a statistic item as a read-only API object with a count and a message taken from the
 * wrapped item. Unlike the other wrappers it subscribes to no changes, so each property access
 * reads the wrapped item directly.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Statistic = Welletec.Polynom.Wrapper.Common.Extensions.Statistic;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class StatisticItem : ApiObject, IStatisticItem
    {
        public StatisticItem(Statistic.IStatisticItem wrapperStatisticItem, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            // No SubscribeTo call follows, so this wrapper is not registered for change
            // notifications from the item.
            WrapperStatisticItem = wrapperStatisticItem;

            if (Enum.TryParse("StatisticItem", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperStatisticItem.ObjectId);
            }
        }

        /// <summary>
        /// Only write access is overridden here; the cast throws if the item does not implement
        /// IStoreable.
        /// </summary>
        public override bool WrapperWriteAccess => ((IStoreable)WrapperStatisticItem).WriteAccess;

        [MetaMemberType(MemberTypes.Attribute)]
        public int Count
        {
            get => WrapperStatisticItem.Count;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public string Message
        {
            get => WrapperStatisticItem.Message;
        }

        public Statistic.IStatisticItem WrapperStatisticItem { get; }
    }
}
