/*
 * Wraps an integer enumeration item from the properties model so that it can be exposed through
 * the FullMdm interfaces. The constructor stores the wrapped item, subscribes the main property
 * subscriber to it and assigns an identifier. Reads of Value go straight to the wrapped item.
 * Writes to Value and calls to Delete are handed to the item's event logger as callbacks, so the
 * change happens inside the logger call.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class EnumIntItem : EnumWithDescriptionItem, IEnumIntItem
    {
        public EnumIntItem(Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntItem wrapperEnumIntItem,
            IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            :base(wrapperEnumIntItem, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperEnumIntItem = wrapperEnumIntItem;

            // Subscribes to the wrapped item so that changes made to it reach this wrapper's
            // subscriber.
            MainPropertySubscriber.SubscribeTo(WrapperEnumIntItem);

            // The identifier is set only when ObjectType has a member with this exact name;
            // otherwise this constructor leaves Identifier as it was.
            if (System.Enum.TryParse("EnumIntItem", out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperEnumIntItem.ObjectId);
        }

        /// <summary>
        /// Resolved from the registry on every access rather than cached.
        /// </summary>
        private EnumIntItemLogger EnumIntItemLogger => Registry.EventLoggersSource.EnumIntItemLogger;
        
        public Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntItem WrapperEnumIntItem { get; }

        /// <summary>
        /// The same wrapped instance is returned here and in the next two properties, each typed as
        /// one of its base interfaces.
        /// </summary>
        public Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionItem WrapperEnumWithDescriptionItem => WrapperEnumIntItem;

        public Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinitionItem WrapperRowPropertyDefinitionItem => WrapperEnumIntItem;

        public Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperEnumIntItem;

        #region wrapper аналоги свойств
        /// <summary>
        /// Значение
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public int Value
        {
            get => WrapperEnumIntItem.Value;

            set
            {
                var oldValue = Value;
                // Assigning the current value skips the logger entirely; for example, setting 5
                // when Value is already 5 neither logs nor writes.
                if (oldValue != value)
                {
                    var newValue = value;                    
                    // The write is deferred into the callback, so the wrapped item changes only
                    // when the logger invokes it.
                    EnumIntItemLogger.LogValueChanging(() => { WrapperEnumIntItem.Value = newValue; }, 
                        WrapperEnumIntItem, WrapperEnumIntItem.PropertyDefinition, oldValue, newValue);
                }
            }
        }

        #endregion

        public override Enums.ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperEnumIntItem.StorageType);        

        public override bool WrapperWriteAccess => WrapperEnumIntItem.WriteAccess;

        /// <summary>
        /// Returns false both when the wrapped item does not implement IAbleToDie and when it
        /// reports that it is not alive.
        /// </summary>
        public override bool WrapperIsAlive() => (WrapperEnumIntItem as Common.Extensions.Model.IAbleToDie)?.IsAlive == true;

        public override void WrapperSignAllDerived()
        {
            // The base step runs first, then the wrapped item is signed if it is a model object.
            base.WrapperSignAllDerived();
            (WrapperEnumIntItem as Common.Extensions.Model.IModelObject)?.SignAllDerived();
        }

        #region явные реализации интерфейсов
        
        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        public override void Delete()
        {
            // The callback ignores the arguments the logger passes and deletes through the
            // IDeleteable view of the wrapped item.
            EnumIntItemLogger.LogDeleting((propertyDefinition, item) => { ((Common.Extensions.Model.IDeleteable)WrapperEnumIntItem).Delete(); }, WrapperEnumIntItem, WrapperEnumIntItem.PropertyDefinition);
        }
        #endregion        
    }   
}
