/*
 * Presents a search-model complex condition as an API object that groups child conditions under an
 * And or Or intersection. The constructor subscribes to the wrapped object and, if the type name
 * parses, builds an identifier from the wrapped object id. Changing the intersection, adding a
 * simple child or removing a simple child goes through the link definition logger when the wrapped
 * condition has a link definition end; otherwise the wrapped object is changed directly. New
 * simple children are built by the registry's condition registry and then attached here.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using ScopesModel = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using SearchModel = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class ComplexCondition : Condition, IComplexCondition
    {
        /// <summary>
        /// Built on the first read of Conditions and reused afterwards, so every read returns the
        /// same collection over the wrapped children.
        /// </summary>
        private ICollectionWrappingMember<ICondition> _conditionsMember;

        public ComplexCondition(SearchModel.IComplexCondition wrapperComplexCondition, IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperComplexCondition, registry, subscriptionsManager, objectIdMapper)
        {
            // Assigned before subscribing, because the subscription and all members below read
            // this property.
            WrapperComplexCondition = wrapperComplexCondition;
            MainPropertySubscriber.SubscribeTo(WrapperComplexCondition, new SubscriptionInfo(SubscriptionPriority.High));
   
            // If ObjectType has no member with this name, no identifier is assigned here.
            if (Enum.TryParse("ComplexCondition", out ObjectType apiObjectType))
                Identifier = new ApiObjectIdentifier(apiObjectType, WrapperComplexCondition.ObjectId);
        }

        #region Loggers

        private LinkDefinitionLogger LinkDefinitionLogger => Registry.EventLoggersSource.LinkDefinitionLogger;

        #endregion

        #region Wrapper methods and properties

        public override ObjectStorageType WrapperStorageType => WrapperComplexCondition.StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperComplexCondition.WriteAccess;

        /// <summary>
        /// The wrapped object stores a boolean: true reads as And and false reads as Or.
        /// </summary>
        public IntersectionType IntersectionType
        {
            get
            {
                return WrapperComplexCondition.IntersectionType
                    ? IntersectionType.And
                    : IntersectionType.Or;
            }
            set
            {
                // setting a property may be logged
                var oldValue = WrapperComplexCondition.IntersectionType;
                var newValue = value == IntersectionType.And;
                // Assigning the current value returns early, so nothing is written or logged. For
                // example, if the stored value is true and And is assigned, newValue is true and
                // the setter stops here.
                if (oldValue == newValue)
                    return;

                // Under a link definition end, the write is passed to the logger as a delegate
                // with the old and new values. The return then skips the direct assignment, so the
                // logger's handling decides whether the write happens.
                if (WrapperComplexCondition.LinkDefinitionEnd is { } linkDefinitionEnd)
                {
                    LinkDefinitionLogger.LogLinkDefinitionEndScopePropertiesIntersectionChanging(
                        () => WrapperComplexCondition.IntersectionType = newValue,
                        linkDefinitionEnd, 
                        oldValue,
                        newValue);
                    return;
                }

                WrapperComplexCondition.IntersectionType = newValue;
            }
        }

        public ISimpleCondition CreateSimpleCondition(IContract contract, IPropertyDefinition definition,
            int operation, IPropertyValueData data, ILinkDefinitionEnd? linkDefinitionEnd = null, int options = 0,
            Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Transient)
        {
            // The registry builds both the wrapper and the wrapped simple condition. The wrapped
            // one is then added to this condition's children, so the returned condition is already
            // attached.
            var condition = Registry.ConditionRegistry.CreateSimpleCondition(contract, definition, operation, data,
                linkDefinitionEnd, options, id, storageType);

            WrapperComplexCondition.AddCondition(condition.WrapperSimpleCondition);

            return condition;
        }

        public ISimpleCondition CreateSimpleCondition(ISearchConditionTargetQualifier searchConditionTargetQualifier,
            int operation, IPropertyValueData data, int options = 0,
            Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Transient)
        {
            // Same as the overload above, except the target is described by a qualifier instead of
            // a contract, definition and link definition end.
            var condition = Registry.ConditionRegistry.CreateSimpleCondition(searchConditionTargetQualifier, operation,
                data, options, id, storageType);

            WrapperComplexCondition.AddCondition(condition.WrapperSimpleCondition);

            return condition;
        }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void AddCondition(ICondition condition)
        {
            // Only simple conditions added under a link definition end are logged. Complex
            // children, and any child when there is no link definition end, are added directly
            // below.
            if (WrapperComplexCondition.LinkDefinitionEnd is { } linkDefinitionEnd &&
                condition.WrapperCondition is SearchModel.ISimpleCondition simpleCondition)
            {
                LinkDefinitionLogger.LogLinkDefinitionEndScopeAddingProperty(
                    () => WrapperComplexCondition.AddCondition(condition.WrapperCondition), linkDefinitionEnd,
                    simpleCondition);
                return;
            }
  
            WrapperComplexCondition.AddCondition(condition?.WrapperCondition);
        }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public bool RemoveCondition(ICondition condition)
        {
            if (WrapperComplexCondition.LinkDefinitionEnd is { } linkDefinitionEnd &&
                condition.WrapperCondition is SearchModel.ISimpleCondition simpleCondition)
            {
                // The result of the removal is whatever the logger returns for the wrapped removal
                // delegate.
                return LinkDefinitionLogger.LogLinkDefinitionEndScopeRemovingProperty(
                    () => WrapperComplexCondition.RemoveCondition(condition.WrapperCondition), linkDefinitionEnd,
                    simpleCondition);
            }

            return WrapperComplexCondition.RemoveCondition(condition?.WrapperCondition);
        }
         
        /// <summary>
        /// On first access, the factory wraps the wrapped Conditions with this object as owner, and
        /// the member is cached. Later reads return the cached member's collection.
        /// </summary>
        public IModelCollection<ICondition> Conditions =>
            (_conditionsMember ??= Registry.Factory.CreateCollectionMember<SearchModel.ICustomCondition, ICondition>(
                WrapperComplexCondition.Conditions, this, nameof(Conditions))).Collection;

        #endregion

        #region Interface implementation
        public SearchModel.IComplexCondition WrapperComplexCondition { get; }
        /// <summary>
        /// Hides the base member, so callers of this type get the wrapped complex condition as the
        /// wrapped condition.
        /// </summary>
        public new SearchModel.ICustomCondition WrapperCondition => WrapperComplexCondition;

        public IDeleteable WrapperDeleteableApiObject => WrapperComplexCondition;

        public ScopesModel.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperComplexCondition;

        /// <summary>
        /// Returns false when there is no wrapped object, as well as when the wrapped object is not
        /// alive.
        /// </summary>
        public override bool WrapperIsAlive() => WrapperComplexCondition?.IsAlive == true;

        public override void WrapperSignAllDerived()
        {
            // The base signing runs first, and then the wrapped complex condition is signed.
            base.WrapperSignAllDerived();

            WrapperComplexCondition?.SignAllDerived();
        }
        #endregion
    }
}
