/*
 * Wraps a search-model end of a comparing condition definition as an API object, giving access to
 * its condition, its link definition end and its property qualifiers. Adding or removing a
 * qualifier unwraps the API qualifier to its model object and runs the model call inside the
 * comparing-condition definition logger. CanAddPropertyQualifier asks the model directly, without
 * logging. The qualifier collection member is built on the first read of PropertyQualifiers and
 * kept in a field for every later read.
 */
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using ModelOwnership = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using ModelSearch = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Common.Subscriptions;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Конец условия сравнения.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class ComparingConditionDefinitionEnd : ApiObject, IComparingConditionDefinitionEnd
    {
        #region Private members

        /// <summary>
        /// Stays null until PropertyQualifiers is first read. It then holds the collection member
        /// built over the wrapped qualifier list, and the ??= assignment keeps it from being
        /// rebuilt.
        /// </summary>
        private ICollectionWrappingMember<IPropertyQualifier> _propertyQualifiersMember;

        #endregion

        #region .ctor

        /// <summary>
        /// Конструктор класса <see cref="ComparingConditionDefinitionEnd"/>. 
        /// </summary>
        /// <param name="wrapperComparingConditionDefinitionEnd"> Экземпляр <see cref="IComparingConditionDefinitionEnd"/>, на основе которого
        /// создается данный экземпляр  <see cref="ComparingConditionDefinitionEnd"/>. </param> 
        /// <param name="registry"> Экземпляр <see cref="IFullMdmRegistry"/>. </param> 
        /// <param name="subscriptionsManager"> Менеджер подписок. </param> 
        /// <param name="objectIdMapper"> Маппер идентификаторов объектов. </param> 
        public ComparingConditionDefinitionEnd(ModelSearch.IComparingConditionDefinitionEnd wrapperComparingConditionDefinitionEnd, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Same setup as the definition wrapper. The wrapped end is stored first because the
            // subscription and the identifier both read it, and if the fixed type name does not
            // parse, Identifier keeps the base constructor's value.
            WrapperComparingConditionDefinitionEnd = wrapperComparingConditionDefinitionEnd;

            MainPropertySubscriber.SubscribeTo((IPublisher)WrapperComparingConditionDefinitionEnd, new SubscriptionInfo(SubscriptionPriority.Highest), SubscriptionMode.Default);

            if (Enum.TryParse("ComparingConditionDefinitionEnd", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperComparingConditionDefinitionEnd.ObjectId);
            }
        }

        #endregion

        #region

        /// <summary>
        /// Ends share the logger used for definitions, fetched from the registry on each access.
        /// </summary>
        private ComparingConditionDefinitionLogger ComparingConditionDefinitionLogger => Registry.EventLoggersSource.ComparingConditionDefinitionLogger;

        #endregion

        #region Implementation of ApiObject

        /// <inheritdoc/>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(((IStoreable)WrapperComparingConditionDefinitionEnd).StorageType);

        /// <inheritdoc/>
        public override bool WrapperWriteAccess => ((IStoreable)WrapperComparingConditionDefinitionEnd).WriteAccess;

        #endregion

        #region Implementation of IComparingConditionDefinitionEnd

        /// <inheritdoc/>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        public bool AddPropertyQualifier(IPropertyQualifier propertyQualifier)
        {
            // The model call runs as a lambda inside LogPropertyAdding, which also gets the
            // wrapped end and the unwrapped qualifier for its entry; the lambda ignores its
            // argument. A null qualifier passes null to the model through ?. instead of throwing
            // here. The bool the logger returns is the method's result.
            return ComparingConditionDefinitionLogger.LogPropertyAdding(
                _ => WrapperComparingConditionDefinitionEnd.AddPropertyQualifier(propertyQualifier?.WrapperPropertyQualifier),
                WrapperComparingConditionDefinitionEnd,
                propertyQualifier?.WrapperPropertyQualifier);
        }

        /// <inheritdoc/>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        public bool RemovePropertyQualifier(IPropertyQualifier propertyQualifier)
        {
            // Mirrors AddPropertyQualifier, with the removal run inside LogPropertyRemoving and
            // its bool returned unchanged.
            return ComparingConditionDefinitionLogger.LogPropertyRemoving(
                _ => WrapperComparingConditionDefinitionEnd.RemovePropertyQualifier(propertyQualifier?.WrapperPropertyQualifier),
                WrapperComparingConditionDefinitionEnd,
                propertyQualifier?.WrapperPropertyQualifier);
        }

        /// <inheritdoc/>
        [MetaMemberType(MemberTypes.Role)]
        public IComparingConditionDefinition ComparingConditionDefinition => Registry.Factory.Create(WrapperComparingConditionDefinitionEnd.ComparingConditionDefinition) as IComparingConditionDefinition;

        /// <inheritdoc/>
        public IModelCollection<IPropertyQualifier> PropertyQualifiers => ((IBaseCollectionWrappingMember<IPropertyQualifier>)(_propertyQualifiersMember ??= Registry.Factory.CreateCollectionMember<ModelOwnership.IPropertyQualifier, IPropertyQualifier>(WrapperComparingConditionDefinitionEnd.PropertyQualifiers, this, nameof(PropertyQualifiers)))).Collection;

        /// <inheritdoc/>
        [MetaMemberType(MemberTypes.Role)]
        public ILinkDefinitionEnd LinkDefinitionEnd => Registry.Factory.Create(WrapperComparingConditionDefinitionEnd.LinkDefinitionEnd) as ILinkDefinitionEnd;

        #endregion

        #region Wrapped object

        /// <summary>
        /// Враппер <see cref="IComparingConditionDefinitionEnd"/>.
        /// </summary>
        public ModelSearch.IComparingConditionDefinitionEnd WrapperComparingConditionDefinitionEnd { get; }

        #endregion

        #region Support of derived members

        /// <inheritdoc/>
        public bool CanAddPropertyQualifier(IPropertyQualifier propertyQualifier) => 
            WrapperComparingConditionDefinitionEnd.CanAddPropertyQualifier(propertyQualifier?.WrapperPropertyQualifier);
        #endregion

        #region Wrapping operation

        /// <inheritdoc/>
        public override bool WrapperIsAlive() => ((IAbleToDie)WrapperComparingConditionDefinitionEnd)?.IsAlive ?? false;
        
        /// <inheritdoc/>
        public override void WrapperSignAllDerived()
        {
            // The base members are signed first, then the wrapped end's; a null wrapped object
            // skips the model call.
            base.WrapperSignAllDerived();
            ((IModelObject)WrapperComparingConditionDefinitionEnd)?.SignAllDerived();
        }

        #endregion
    }
}
