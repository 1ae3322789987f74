/*
 * Adapts an API table property definition to the FullMdm model interfaces by forwarding each call
 * to the wrapped object held in WrapperTablePropertyDefinition. API objects coming back are turned
 * into model objects through Registry.Factory, and model arguments are unwrapped to their Wrapper*
 * counterparts on the way in. The constructor subscribes to the wrapped object and may set
 * Identifier. The three CreatePropertySource overloads share one pattern: they check that the
 * wrapped object is a stored contract, then hand a local creation function to the concept logger.
 * Collections are built lazily into soft-referenced members, and the Wrapper* properties view the
 * same wrapped object through other API interfaces.
 */
using System;
using Core = Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using CommonModel = Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using API = Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class TablePropertyDefinition : PropertyDefinition, ITablePropertyDefinition, IContract
    {
        /// <summary>
        /// Cached collection members, passed by ref to EnsureCollectionMember so the factory can
        /// fill or reuse them on access to Columns, AllPropertySources and ContractPropertySources.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IPropertySource>> _allPropertySourcesMember;
        private SoftReference<ICollectionWrappingMember<ITablePropertyDefinitionColumn>> _columnsMember;
        private SoftReference<ICollectionWrappingMember<IContractPropertySource>> _contractPropertySourcesMember;

        public TablePropertyDefinition(API.BaseProperties.TableProperties.ITablePropertyDefinition wrapperTablePropertyDefinition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperTablePropertyDefinition, registry, subscriptionsManager, objectIdMapper)
        {
            // Assigned first because the subscription and Identifier below both read it.
            WrapperTablePropertyDefinition = wrapperTablePropertyDefinition;
            MainPropertySubscriber.SubscribeTo(WrapperTablePropertyDefinition, new SubscriptionInfo(SubscriptionPriority.Five));
            // Parses the class name as an ObjectType member; if ObjectType has no member of that
            // name, this constructor leaves Identifier untouched.
            if (Enum.TryParse(nameof(TablePropertyDefinition), out ObjectType parentObjectTypeOfPropertyDefinition))
            {
                Identifier = new ApiObjectIdentifier(parentObjectTypeOfPropertyDefinition, WrapperTablePropertyDefinition.ObjectId);
            }
        }

        /// <summary>
        /// Looked up through the registry on every access rather than stored.
        /// </summary>
        private ConceptLogger ConceptLogger => Registry.EventLoggersSource.ConceptLogger;

        /// <summary>
        /// Converted from the wrapped object's storage type on every read, so it tracks later
        /// changes.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperTablePropertyDefinition.StorageType);

        public override bool WrapperWriteAccess => WrapperTablePropertyDefinition.WriteAccess;

        /// <summary>
        /// Casts owner to IPropertyOwner, so an owner that does not implement it throws
        /// InvalidCastException. A null contract is passed to the wrapper as null.
        /// </summary>
        public ITablePropertyValue EnsurePropertyValue(IContract contract, IPropertyValueOwner owner)
        {
            var wrapperObject = ((IPropertyOwner)owner).WrapperPropertyOwner;
            var wrapperPropVal = WrapperTablePropertyDefinition.EnsurePropertyValue(contract?.WrapperContract, wrapperObject);
            return Registry.Factory.CreateTablePropertyValue(wrapperPropVal);
        }

        /// <summary>
        /// Uses the same owner cast as EnsurePropertyValue and returns the wrapper's result
        /// unchanged.
        /// </summary>
        public bool RemovePropertyValue(IContract contract, IPropertyValueOwner owner)
        {
            var wrapperObject = ((IPropertyOwner)owner).WrapperPropertyOwner;
            return WrapperTablePropertyDefinition.RemovePropertyValue(contract?.WrapperContract, wrapperObject);
        }

        /// <summary>
        /// Both arguments are dereferenced without null checks, so a null throws
        /// NullReferenceException, unlike the overloads further down. The wrapper receives the link
        /// end first and the definition second.
        /// </summary>
        public bool CanCreatePropertySource(IPropertyDefinition definition, ILinkDefinitionEnd linkDefinitionEnd)
        {
            return WrapperTablePropertyDefinition.CanCreatePropertySource(linkDefinitionEnd.WrapperLinkDefinitionEnd, definition.WrapperPropertyDefinition);
        }

        /// <summary>
        /// Throws when the wrapped object is not an API contract or is stored as a virtual object.
        /// Otherwise the logger receives the local function together with WrapperContract, and the
        /// source it returns is wrapped by the factory.
        /// </summary>
        public IPropertySource CreatePropertySource(IPropertyDefinition definition, Guid? id, ObjectStorageType storageType)
        {
            if (WrapperContract == null || WrapperContract.StorageType == Core.CoreObjectStorageType.VirtualObject)
                throw new Exception();

            var propertySource = ConceptLogger.LogAddingTablePropertySource(GetContract, WrapperContract);
            return Registry.Factory.CreatePropertySource(propertySource);

            // Ignores its contract parameter and always creates the source on WrapperContract,
            // converting storageType to the API enum.
            API.Search.IPropertySource GetContract(API.Contracts.IContract contract)
            {
                return WrapperContract.CreatePropertySource(definition.WrapperPropertyDefinition, EnumConverter.FromObjectStorageType(storageType) );
            }
        }

        /// <summary>
        /// Same guard and logging path as the overload above; the source is created for the given
        /// link definition end.
        /// </summary>
        public IPropertySource CreatePropertySource(IPropertyDefinition definition, ILinkDefinitionEnd linkDefinitionEnd, Guid? id, ObjectStorageType storageType)
        {
            if (WrapperContract == null || WrapperContract.StorageType == Core.CoreObjectStorageType.VirtualObject)
                throw new Exception();

            var propertySource = ConceptLogger.LogAddingTablePropertySource(GetContract, WrapperContract);
            return Registry.Factory.CreatePropertySource(propertySource);

            API.Search.IPropertySource GetContract(API.Contracts.IContract contract)
            {
                return WrapperContract.CreatePropertySource(linkDefinitionEnd.WrapperLinkDefinitionEnd, definition.WrapperPropertyDefinition, EnumConverter.FromObjectStorageType(storageType) );
            }
        }

        /// <summary>
        /// Same guard and logging path; the source is created from a link definition end and a
        /// linked concept property source.
        /// </summary>
        public IPropertySource CreatePropertySource(ILinkDefinitionEnd linkDefinitionEnd, IConceptPropertySource linkedConceptPropertySource, Guid? id, ObjectStorageType storageType)
        {
            if (WrapperContract == null || WrapperContract.StorageType == Core.CoreObjectStorageType.VirtualObject)
                throw new Exception();

            var propertySource = ConceptLogger.LogAddingTablePropertySource(GetContract, WrapperContract);
            return Registry.Factory.CreatePropertySource(propertySource);

            // Like the other local functions, it uses WrapperContract rather than its argument.
            API.Search.IPropertySource GetContract(API.Contracts.IContract contract)
            {
                return WrapperContract.CreatePropertySource(linkDefinitionEnd.WrapperLinkDefinitionEnd, linkedConceptPropertySource.WrapperConceptPropertySource, EnumConverter.FromObjectStorageType(storageType) );
            }
        }

        /// <summary>
        /// Each access goes through EnsureCollectionMember, which receives the wrapper's collection
        /// and this object as owner.
        /// </summary>
        public IModelCollection<ITablePropertyDefinitionColumn> Columns =>
            Registry.Factory.EnsureCollectionMember( ref _columnsMember, WrapperTablePropertyDefinition.Columns, this ).Collection;

        public IModelCollection<IPropertySource> AllPropertySources =>
            Registry.Factory.EnsureCollectionMember( ref _allPropertySourcesMember, WrapperTablePropertyDefinition.AllPropertySources, this ).Collection;

        public IModelCollection<IContractPropertySource> ContractPropertySources =>
            Registry.Factory.EnsureCollectionMember( ref _contractPropertySourcesMember, WrapperTablePropertyDefinition.ContractPropertySources, this ).Collection;

        public API.BaseProperties.TableProperties.ITablePropertyDefinition WrapperTablePropertyDefinition { get; }

        /// <summary>
        /// Each of these casts yields null when the wrapped object does not implement that
        /// interface.
        /// </summary>
        public API.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition => WrapperTablePropertyDefinition as API.PropertyDefinitions.IPropertyDefinition;

        public IDeleteable WrapperDeleteableApiObject => WrapperTablePropertyDefinition as IDeleteable;

        public CommonModel.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperTablePropertyDefinition as CommonModel.Codification.ICodeableApiObject;

        public CommonModel.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperTablePropertyDefinition as CommonModel.Codification.IAbsoluteCodeableApiObject;

        public CommonModel.Catalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperTablePropertyDefinition as CommonModel.Catalogization.IBaseGroupMember;

        public API.Ownership.IPropertyQualifier WrapperPropertyQualifier => WrapperTablePropertyDefinition as API.Ownership.IPropertyQualifier;

        public CommonModel.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperTablePropertyDefinition as CommonModel.Presentation.IAbleToHaveChangeableName;

        public CommonModel.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperTablePropertyDefinition as CommonModel.Presentation.IAbleToHaveName;

        public CommonModel.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperTablePropertyDefinition as CommonModel.Presentation.IAbleToHaveDescription;

        /// <summary>
        /// Also the guard for the CreatePropertySource overloads: when it is null they throw before
        /// any logging.
        /// </summary>
        public API.Contracts.IContract WrapperContract => WrapperTablePropertyDefinition as API.Contracts.IContract;

        /// <summary>
        /// A null propertySource reaches the wrapper as null. The factory result is cast with "as",
        /// so a result of another type comes back as null.
        /// </summary>
        public ITablePropertyDefinitionColumn GetTablePropertyDefinitionColumn(IPropertySource propertySource)
        {
            var wrapperTablePropertyDefinitionColumn = WrapperTablePropertyDefinition.GetTablePropertyDefinitionColumn(propertySource?.WrapperPropertySource);
            return Registry.Factory.Create(wrapperTablePropertyDefinitionColumn) as ITablePropertyDefinitionColumn;
        }

        /// <summary>
        /// A null owner is passed through as null; a factory result that is not an
        /// IContractRealization becomes null.
        /// </summary>
        public IContractRealization GetContractRealization(IPropertyOwner propertyOwner)
        {
            var wrapperContractRealization = WrapperTablePropertyDefinition.GetContractRealization(propertyOwner?.WrapperPropertyOwner);
            return Registry.Factory.Create(wrapperContractRealization) as IContractRealization;
        }

        /// <summary>
        /// A null definition is forwarded as null rather than throwing.
        /// </summary>
        public bool CanCreatePropertySource(IPropertyDefinition definition)
        {
            return WrapperTablePropertyDefinition.CanCreatePropertySource(definition?.WrapperPropertyDefinition);
        }

        /// <summary>
        /// Either argument may be null; each is forwarded as null.
        /// </summary>
        public bool CanCreatePropertySource(ILinkDefinitionEnd linkDefinitionEnd, IConceptPropertySource linkedConceptPropertySource)
        {
            return WrapperTablePropertyDefinition.CanCreatePropertySource(linkDefinitionEnd?.WrapperLinkDefinitionEnd, linkedConceptPropertySource?.WrapperConceptPropertySource);
        }

        /// <summary>
        /// Returns the wrapper's result; a null source is forwarded as null.
        /// </summary>
        public bool DeletePropertySource(IPropertySource propertySource)
        {
            return WrapperTablePropertyDefinition.DeletePropertySource(propertySource?.WrapperPropertySource);
        }

        /// <summary>
        /// The code string is passed unchanged, and a result that is not an IPropertySource yields
        /// null.
        /// </summary>
        public IPropertySource GetPropertySource(string propDefCode)
        {
            var wrapperPropertySource = WrapperTablePropertyDefinition.GetPropertySource(propDefCode);
            return Registry.Factory.Create(wrapperPropertySource) as IPropertySource;
        }

        /// <summary>
        /// Same null handling and "as" cast as GetTablePropertyDefinitionColumn.
        /// </summary>
        public IContractPropertySource GetContractPropertySource(IPropertySource propertySource)
        {
            var wrapperContractPropertySource = WrapperTablePropertyDefinition.GetContractPropertySource(propertySource?.WrapperPropertySource);
            return Registry.Factory.Create(wrapperContractPropertySource) as IContractPropertySource;
        }

        /// <summary>
        /// Reports false when the wrapped object does not implement IAbleToDie.
        /// </summary>
        public override bool WrapperIsAlive()
        {
            return (WrapperTablePropertyDefinition as IAbleToDie)?.IsAlive ?? false;
        }

        /// <summary>
        /// Runs the base signing first, then signs the wrapped object, which is skipped if it is
        /// not an IModelObject.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            (WrapperTablePropertyDefinition as IModelObject)?.SignAllDerived();
        }
    }
}
