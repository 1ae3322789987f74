/*
 * Adapts a wrapped table-property column to this layer's ITablePropertyDefinitionColumn, passing
 * reads and writes through to the wrapped instance. The constructor subscribes the main property
 * subscriber to the wrapped column and, if present, its default value property, then builds an API
 * identifier from the column's object id. Uniqueness can be changed directly through
 * IsUniqueInTable or through async operations the registry creates. The Wrapper* accessors hand
 * the same wrapped object to base layers under each interface they expect.
 */
using System.ComponentModel;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Codification = Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using TableProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties;
using Contracts = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Formulas = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Ownership = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Search = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class TablePropertyDefinitionColumn : ContractPropertySource, ITablePropertyDefinitionColumn
    {
        public TablePropertyDefinitionColumn(TableProperties.ITablePropertyDefinitionColumn wrapperTablePropertyDefinitionColumn, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperTablePropertyDefinitionColumn, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperTablePropertyDefinitionColumn = wrapperTablePropertyDefinitionColumn;

            // Client-priority subscription so that changes published by the wrapped column reach
            // this object's main property subscriber.
            MainPropertySubscriber.SubscribeTo((IPublisher) WrapperTablePropertyDefinitionColumn, new SubscriptionInfo(SubscriptionPriority.Client));

            // The default value property can be null and is checked only here, at construction, so
            // one assigned later is not subscribed by this code.
            if (WrapperTablePropertyDefinitionColumn.DefaultPropertyValueProperty != null)
                MainPropertySubscriber.SubscribeTo((IPublisher) WrapperTablePropertyDefinitionColumn.DefaultPropertyValueProperty, new SubscriptionInfo(SubscriptionPriority.Client));

            // The enum member is found by parsing its name; if that fails, Identifier is not
            // assigned here and keeps whatever the base constructor left.
            if (Enum.TryParse(nameof(ObjectType.TablePropertyDefinitionColumn), out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperTablePropertyDefinitionColumn.ObjectId);
            }
        }

        /// <summary>
        /// Maps the wrapped column's storage type onto this layer's ObjectStorageType through
        /// EnumConverter.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperTablePropertyDefinitionColumn.StorageType);

        public override bool WrapperWriteAccess => WrapperTablePropertyDefinitionColumn.WriteAccess;

        /// <summary>
        /// Does not change the flag itself; it returns a registry-built operation for this column
        /// that the caller must run.
        /// </summary>
        public IAsyncOperation SetIsUniqueInTableAsync()
        {
            return Registry.AsyncOperationRegistry.CreateSetIsUniqueInTablePropertyAsyncOperation(this);
        }

        public IAsyncOperation ResetIsUniqueInTableAsync()
        {
            return Registry.AsyncOperationRegistry.CreateResetIsUniqueInTablePropertyAsyncOperation(this);
        }

        /// <summary>
        /// Unlike the async methods, the setter writes straight to the wrapped column without
        /// creating an operation.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsUniqueInTable
        {
            get => WrapperTablePropertyDefinitionColumn.IsUniqueInTable;
            set => WrapperTablePropertyDefinitionColumn.IsUniqueInTable = value;
        }

        /// <summary>
        /// Each read asks the factory for an API object for the parent definition, and returns null
        /// if the result is not an ITablePropertyDefinition.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public ITablePropertyDefinition? TablePropertyDefinition => Registry.Factory.Create(WrapperTablePropertyDefinitionColumn.TablePropertyDefinition) as ITablePropertyDefinition;

        public TableProperties.ITablePropertyDefinitionColumn WrapperTablePropertyDefinitionColumn { get; }
        /// <summary>
        /// Each of these accessors returns the same wrapped instance, typed as the interface a base
        /// class or contract needs.
        /// </summary>
        public Contracts.IContractPropertySource WrapperContractPropertySource => WrapperTablePropertyDefinitionColumn;
        public Ownership.ISinglePropertyValueOwner WrapperSinglePropertyValueOwner => WrapperTablePropertyDefinitionColumn;
        public Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperTablePropertyDefinitionColumn;
        public Ownership.IPropertyQualifier WrapperPropertyQualifier => WrapperTablePropertyDefinitionColumn;
        public Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperTablePropertyDefinitionColumn;
        public Formulas.IFormulaTargetQualifier WrapperFormulaTargetQualifier => WrapperTablePropertyDefinitionColumn;
        public Search.ISearchConditionTargetQualifier WrapperSearchConditionTargetQualifier => WrapperTablePropertyDefinitionColumn;

        public override bool WrapperIsAlive()
        {
            // Returns false when the wrapped column is null instead of throwing.
            return WrapperTablePropertyDefinitionColumn?.IsAlive ?? false;
        }
        public override void WrapperSignAllDerived()
        {
            // The base sign-off runs first; the wrapped column is signed only if it implements
            // IModelObject, otherwise that step is skipped.
            base.WrapperSignAllDerived();
            (WrapperTablePropertyDefinitionColumn as IModelObject)?.SignAllDerived();
        }
    }
}
