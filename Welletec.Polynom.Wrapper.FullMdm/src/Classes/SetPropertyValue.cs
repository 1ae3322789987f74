/*
 * Wraps a set property value so the FullMdm API can read its entries as plain strings through
 * Values or as EnumItem objects through SetItems, and can serialize it with ToBytes. All three are
 * read from the wrapped value on each access. SetPropertyValueData carries the same kind of data
 * from a SetPropertyValueProxy and builds its string list from the proxy's set items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class SetPropertyValue : PropertyValue, ISetPropertyValue
    {
        public SetPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyValue wrapperSetPropertyValue, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperSetPropertyValue, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperSetPropertyValue = wrapperSetPropertyValue;
            MainPropertySubscriber.SubscribeTo(WrapperSetPropertyValue, new SubscriptionInfo(SubscriptionPriority.HighestPostProcessing));

            if (Enum.TryParse("SetPropertyValue", out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperSetPropertyValue.ObjectId);
        }

        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperSetPropertyValue.StorageType);
        public override bool WrapperWriteAccess => WrapperSetPropertyValue.WriteAccess;
        /// <summary>
        /// Equality is decided by the wrapped values' own Equals, and a null other passes null to
        /// it.
        /// </summary>
        public bool Equals(SetPropertyValue other) => WrapperSetPropertyValue.Equals(other?.WrapperSetPropertyValue);

        /// <summary>
        /// A value counts as null only when the wrapped Values list is null, so an empty list is
        /// not null.
        /// </summary>
        public override bool IsNull => Values == null;
        public IList<string> Values => WrapperSetPropertyValue.Values;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyValue WrapperSetPropertyValue { get; }
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue => WrapperSetPropertyValue;
        public override byte[] ToBytes() => WrapperSetPropertyValue.ToBytes();
        public IList<EnumItem> SetItems => WrapperSetPropertyValue.SetItems;

        public override bool WrapperIsAlive() => WrapperSetPropertyValue?.IsAlive ?? false;
        
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            WrapperSetPropertyValue?.SignAllDerived();
        }
    }
    
    public class SetPropertyValueData : PropertyValueData, ISetPropertyValueData
    {
        /// <summary>
        /// Kept here as well as passed to the base so that Values can read its SetItems.
        /// </summary>
        private readonly Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.SetPropertyValueProxy _proxy;

        public SetPropertyValueData(Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.SetPropertyValueProxy proxy, bool needUseProxy, int hash, Guid signature)
            : base(proxy, needUseProxy, hash, signature)
        {
            _proxy = proxy;
        }
        /// <summary>
        /// Each read builds a new list from the Value of every proxy set item, so editing the
        /// returned list does not change the proxy.
        /// </summary>
        public System.Collections.Generic.IList<string> Values => _proxy.SetItems.Select(item => item.Value).ToList();
    }
}
