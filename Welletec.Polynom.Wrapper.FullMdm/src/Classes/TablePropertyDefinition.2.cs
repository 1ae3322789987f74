/*
 * Adapts a wrapper-level table property definition to the FullMdm API by forwarding each call to
 * the wrapped object and turning any wrapper object it returns back into an API object through
 * Registry.Factory. The constructor stores the wrapper, subscribes to it and may set Identifier,
 * so every later member can rely on WrapperTablePropertyDefinition being set. Each of the three
 * collection properties builds its collection member on first access and caches it in a field.
 * Property sources are created through the same wrapper viewed as a contract, inside the concept
 * logger, and creation is refused when that contract is absent or has global storage. The members
 * marked new expose that single wrapper instance under each base-interface name.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Classes.Base;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class TablePropertyDefinition : PropertyDefinition, ITablePropertyDefinition
    {
        /// <summary>
        /// Cached collection members, one per collection property; each stays null until its
        /// property is first read, and is then built once with ??= and reused.
        /// </summary>
        private ICollectionWrappingMember<IPropertySource> _allPropertySourcesMember;
        private ICollectionWrappingMember<ITablePropertyDefinitionColumn> _columnsMember;
        private ICollectionWrappingMember<IContractPropertySource> _contractPropertySourcesMember;

        public TablePropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyDefinition wrapperTablePropertyDefinition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) :
            base(wrapperTablePropertyDefinition, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperTablePropertyDefinition = wrapperTablePropertyDefinition;
            // Subscribes the base class's main subscriber to the wrapped definition with core
            // priority, so the subscription exists from construction on.
            MainPropertySubscriber.SubscribeTo(WrapperTablePropertyDefinition, new SubscriptionInfo(SubscriptionPriority.Core));
            // Identifier is set only if ObjectType has a member named TablePropertyDefinition; if
            // the parse fails, Identifier keeps whatever value it already had.
            if (Enum.TryParse("TablePropertyDefinition", out ObjectType myType))
                Identifier = new ApiObjectIdentifier(myType, WrapperTablePropertyDefinition.ObjectId);
        }

        /// <summary>
        /// Read from the registry on every access rather than stored, so it follows whatever logger
        /// the registry currently holds.
        /// </summary>
        private ConceptLogger ConceptLogger => Registry.EventLoggersSource.ConceptLogger;

        /// <inheritdoc cref="PropertyDefinition" />
        public override ObjectStorageType WrapperStorageType => WrapperTablePropertyDefinition.StorageType.ToObjectStorageType();

        /// <inheritdoc cref="PropertyDefinition" />
        public override bool WrapperWriteAccess => WrapperTablePropertyDefinition.WriteAccess;

        /// <inheritdoc cref="ITablePropertyDefinition" />
        public ITablePropertyValue EnsurePropertyValue(IContract contract, IPropertyValueOwner owner)
        {
            // The owner must also implement IPropertyOwner, or the cast throws
            // InvalidCastException; a null owner casts to null and then fails when
            // WrapperPropertyOwner is read.
            var wrapperOwner = ((IPropertyOwner)owner).WrapperPropertyOwner;
            // A null contract is allowed and passes null as the wrapper contract; the returned
            // wrapper value is then wrapped as an API table property value by the factory.
            var tablePropertyValue = WrapperTablePropertyDefinition.EnsurePropertyValue(contract?.WrapperContract, wrapperOwner);
            return Registry.Factory.CreateTablePropertyValue(tablePropertyValue);
        }

        /// <inheritdoc cref="ITablePropertyDefinition" />
        public bool RemovePropertyValue(IContract contract, IPropertyValueOwner owner)
        {
            // Same cast rule as EnsurePropertyValue: owner must implement IPropertyOwner.
            var wrapperOwner = ((IPropertyOwner)owner).WrapperPropertyOwner;
            return WrapperTablePropertyDefinition.RemovePropertyValue(contract?.WrapperContract, wrapperOwner);
        }

        /// <inheritdoc cref="ITablePropertyDefinition" />
        public bool CanCreatePropertySource(IPropertyDefinition definition, ILinkDefinitionEnd linkDefinitionEnd)
        {
            // The wrapper call takes the link end first and the definition second, the reverse of
            // this method's parameters; neither argument is null-checked here, so a null throws
            // when its Wrapper member is read.
            return WrapperTablePropertyDefinition.CanCreatePropertySource(linkDefinitionEnd.WrapperLinkDefinitionEnd, definition.WrapperPropertyDefinition);
        }

        /// <inheritdoc cref="ITablePropertyDefinition" />
        public IPropertySource CreatePropertySource(IPropertyDefinition definition, Guid? id, ObjectStorageType storageType)
        {
            // WrapperContract is this same wrapper seen as a contract; a missing contract or one
            // stored as Global raises a bare Exception before anything is created or logged.
            if (WrapperContract == null || WrapperContract.StorageType == CoreObjectStorageType.Global)
                throw new Exception();
            // The creation is passed as a lambda to LogAddingTablePropertySource together with the
            // contract, and whatever the logger returns is taken as the new wrapper property
            // source to wrap.
            var propertySource = ConceptLogger.LogAddingTablePropertySource(_ => WrapperContract.CreatePropertySource(definition.WrapperPropertyDefinition, storageType.FromObjectStorageType()), WrapperContract);
            return Registry.Factory.CreatePropertySource(propertySource);
        }

        /// <inheritdoc cref="ITablePropertyDefinition" />
        public IPropertySource CreatePropertySource(IPropertyDefinition definition, ILinkDefinitionEnd linkDefinitionEnd, Guid? id, ObjectStorageType storageType)
        {
            // Same guard as the first overload: no contract or global storage throws before
            // logging.
            if (WrapperContract == null || WrapperContract.StorageType == CoreObjectStorageType.Global)
                throw new Exception();
            // This overload creates the source from a link definition end plus a property
            // definition, with the storage type converted to the wrapper's enum.
            var propertySource = ConceptLogger.LogAddingTablePropertySource(_ => WrapperContract.CreatePropertySource(linkDefinitionEnd.WrapperLinkDefinitionEnd, definition.WrapperPropertyDefinition, storageType.FromObjectStorageType()), WrapperContract);
            return Registry.Factory.CreatePropertySource(propertySource);
        }

        /// <inheritdoc cref="ITablePropertyDefinition" />
        public IPropertySource CreatePropertySource(ILinkDefinitionEnd linkDefinitionEnd, IConceptPropertySource linkedConceptPropertySource, Guid? id, ObjectStorageType storageType)
        {
            // Same guard again; every CreatePropertySource overload shares it.
            if (WrapperContract == null || WrapperContract.StorageType == CoreObjectStorageType.Global)
                throw new Exception();
            // Here the source comes from a link end and an already existing concept property
            // source instead of a property definition.
            var propertySource = ConceptLogger.LogAddingTablePropertySource(_ => WrapperContract.CreatePropertySource(linkDefinitionEnd.WrapperLinkDefinitionEnd, linkedConceptPropertySource.WrapperConceptPropertySource, storageType.FromObjectStorageType()), WrapperContract);
            return Registry.Factory.CreatePropertySource(propertySource);
        }

        /// <inheritdoc cref="ITablePropertyDefinition" />
        public IModelCollection<ITablePropertyDefinitionColumn> Columns => (_columnsMember ??= Registry.Factory.CreateCollectionMember(WrapperTablePropertyDefinition.Columns, this, nameof(Columns))).Collection;

        /// <inheritdoc cref="ITablePropertyDefinition" />
        public IModelCollection<IPropertySource> AllPropertySources => (_allPropertySourcesMember ??= Registry.Factory.CreateCollectionMember(WrapperTablePropertyDefinition.AllPropertySources, this, nameof(AllPropertySources))).Collection;

        /// <inheritdoc cref="ITablePropertyDefinition" />
        public IModelCollection<IContractPropertySource> ContractPropertySources => (_contractPropertySourcesMember ??= Registry.Factory.CreateCollectionMember(WrapperTablePropertyDefinition.ContractPropertySources, this, nameof(ContractPropertySources))).Collection;

        /// <inheritdoc cref="ITablePropertyDefinition" />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyDefinition WrapperTablePropertyDefinition { get; }

        #region Реализация всех базовых классов и интерфейсов

        /// <summary>
        /// Each new member hides the base version and returns the single stored wrapper, typed as
        /// the interface the base class expects.
        /// </summary>
        public new Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition => WrapperTablePropertyDefinition;

        public new Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperTablePropertyDefinition;

        public new Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperTablePropertyDefinition;

        public new Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperTablePropertyDefinition;

        public new Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperTablePropertyDefinition;

        public new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier => WrapperTablePropertyDefinition;

        public new Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperTablePropertyDefinition;

        public new Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperTablePropertyDefinition;

        public new Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperTablePropertyDefinition;

        /// <summary>
        /// The guards in all CreatePropertySource overloads read this property, so they check the
        /// table definition's own contract view.
        /// </summary>
        public new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract WrapperContract => WrapperTablePropertyDefinition;

        /// <summary>
        /// Factory.Create returns a general object, and the as cast yields null if the result is
        /// not a column; a null propertySource passes null down to the wrapper.
        /// </summary>
        public ITablePropertyDefinitionColumn GetTablePropertyDefinitionColumn(IPropertySource propertySource) =>
            Registry.Factory.Create(WrapperTablePropertyDefinition.GetTablePropertyDefinitionColumn(propertySource?.WrapperPropertySource)) as ITablePropertyDefinitionColumn;

        /// <summary>
        /// Same pattern: a null owner forwards null, and a result of another type becomes null.
        /// </summary>
        public IContractRealization GetContractRealization(IPropertyOwner propertyOwner) =>
            Registry.Factory.Create(WrapperTablePropertyDefinition.GetContractRealization(propertyOwner?.WrapperPropertyOwner)) as IContractRealization;

        /// <summary>
        /// Null-safe: a null definition is forwarded as null, and the wrapper decides the answer.
        /// </summary>
        public bool CanCreatePropertySource(IPropertyDefinition definition) =>
            WrapperTablePropertyDefinition.CanCreatePropertySource(definition?.WrapperPropertyDefinition);

        public bool CanCreatePropertySource(ILinkDefinitionEnd linkDefinitionEnd, IConceptPropertySource linkedConceptPropertySource) =>
            WrapperTablePropertyDefinition.CanCreatePropertySource(linkDefinitionEnd?.WrapperLinkDefinitionEnd, linkedConceptPropertySource?.WrapperConceptPropertySource);

        /// <summary>
        /// Returns the wrapper's result unchanged; a null source is forwarded as null.
        /// </summary>
        public bool DeletePropertySource(IPropertySource propertySource) => WrapperTablePropertyDefinition.DeletePropertySource(propertySource?.WrapperPropertySource);

        /// <summary>
        /// The code string is passed through unchanged; the factory result is cast with as, so a
        /// non-source result gives null.
        /// </summary>
        public IPropertySource GetPropertySource(string propDefCode) => Registry.Factory.Create(WrapperTablePropertyDefinition.GetPropertySource(propDefCode)) as IPropertySource;

        public IContractPropertySource GetContractPropertySource(IPropertySource propertySource) =>
            Registry.Factory.Create(WrapperTablePropertyDefinition.GetContractPropertySource(propertySource?.WrapperPropertySource)) as IContractPropertySource;

        #endregion

        /// <summary>
        /// A null wrapper counts as not alive instead of throwing.
        /// </summary>
        public override bool WrapperIsAlive() => WrapperTablePropertyDefinition?.IsAlive ?? false;

        /// <summary>
        /// The base class marks its derived data first, then the wrapped definition does the same;
        /// if the wrapper is null, only the base step runs.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            WrapperTablePropertyDefinition?.SignAllDerived();
        }
    }
}
