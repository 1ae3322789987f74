/*
 * Adapts a lower-level element factory table row object to the API interfaces it implements, so
 * callers never touch that object directly. Nearly every member forwards to the wrapped row or to
 * the registry's shared behaviors, then turns the raw result into an API object through the
 * registry factory. Collection members are built on first use and cached in the soft-reference
 * fields below, while GetProperties builds a new collection on every call. The constructor
 * subscribes to the wrapped row before any member is used, and sets the object's identifier from
 * the row's ObjectId.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Extensions;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.AsyncHelpers;
using Welletec.Polynom.Wrapper.FullMdm.Filters;
using Welletec.Polynom.Wrapper.FullMdm.Models;
using Welletec.Polynom.Wrapper.FullMdm.Models.Results;
using Welletec.Polynom.Wrapper.FullMdm.InstanceLocators;
using Welletec.Polynom.Wrapper.FullMdm.EventLogger;
using Welletec.Polynom.Wrapper.FullMdm.Classes.Boss;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class ElementFactoryTableRow
        : ApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactoryTableRow, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwner, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValueOwner, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDeleteableApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbsoluteCodeableApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkable, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILocateableApiObject
    {
        // STORAGE FIELDS FOR NON-PRIMITIVE MEMBERS
        //-----------------------------------------------
        private SoftReference<ICollectionWrappingMember<IProperty>> _propertiesMember;
        /// <summary>
        /// Each field caches the collection member for one collection property. It is passed by ref
        /// to the factory's ensure method, so the factory can fill or replace it on the first read
        /// and hand back the same member on later reads.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IContract>> _allContractsMember;
        private SoftReference<ICollectionWrappingMember<IConcept>> _autoAppointedConceptsMember;
        private SoftReference<ICollectionWrappingMember<IProperty>> _corePropertiesMember;
        private SoftReference<ICollectionWrappingMember<IConcept>> _inheritedConceptsMember;
        private SoftReference<ICollectionWrappingMember<IContract>> _realizedContractsMember;
        private SoftReference<ICollectionWrappingMember<IPropertyOwnerScope>> _scopesMember;

        private SoftReference<ICollectionWrappingMember<ILink>> _linksMember;
        //----------------------------------------------

        public ElementFactoryTableRow(Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IElementFactoryTableRow wrapperElementFactoryTableRow, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Every member below reads this wrapped row, so it must be assigned before the
            // subscription and identifier steps that follow use it.
            WrapperElementFactoryTableRow = wrapperElementFactoryTableRow;
            // subscribing to wrapper property source bound to the current object updating
            MainPropertySubscriber.SubscribeTo(WrapperElementFactoryTableRow, subscriptionInfo: new SubscriptionInfo(SubscriptionPriority.HelperObject));
            // The object type is looked up by name. Identifier is set only when ObjectType has a
            // member called ElementFactoryTableRow; otherwise this constructor leaves it as the
            // base left it.
            if (Enum.TryParse<ObjectType>("ElementFactoryTableRow", out var objectTypeResult))
            {
                Identifier = new ApiObjectIdentifier(objectTypeResult, WrapperElementFactoryTableRow.ObjectId);
            }
        }

        /// <summary>
        /// The wrapped row's storage type is mapped to the API enum through EnumConverter rather
        /// than cast, so the two enums need not share numeric values.
        /// </summary>
        public override Polynom.Wrapper.FullMdm.Enums.ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperElementFactoryTableRow.StorageType);

        public override bool WrapperWriteAccess => WrapperElementFactoryTableRow.WriteAccess;

        public Protection GetProtection()
        {
            // This is a plain numeric cast, so it gives the right Protection only while both enums
            // use the same underlying values.
            return (Protection)WrapperElementFactoryTableRow.GetProtection();
        }

        /// <summary>
        /// contextGroup is not used; the call goes to the options-only overload, which builds a new
        /// collection each time.
        /// </summary>
        public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            return GetProperties(options);
        }

        public IImagePropertyValue TileImage
        {
            get
            {
                var item = WrapperElementFactoryTableRow.TileImage;
                // The null-conditional sends null to the factory when the row has no tile image.
                // Because of the `as` cast, any result that is not an image value also comes back
                // as null.
                return Registry.Factory.Create(item?.Value) as IImagePropertyValue;
            }
        }

        public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // The definition makes a default value proxy. Then the definition's default measure
            // unit, or null if it has none, is assigned with it onto the wrapped row. Both casts
            // need the concrete PropertyDefinition, so another implementation of the interface
            // throws InvalidCastException.
            var propertyValue = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();
            var defaultMeasureUnit = ((PropertyDefinition)propertyDefinition)
                .DefaultMeasureUnit?.WrapperMeasureUnit;
            ((PropertyDefinition)propertyDefinition)
                .AssignPropertyValue(WrapperElementFactoryTableRow, propertyDefinition.WrapperPropertyDefinition, propertyValue, defaultMeasureUnit, out var _);
        }

        /// <summary>
        /// Definitions are handled one by one, in order, with no duplicate check. If one throws,
        /// the properties made before it remain created.
        /// </summary>
        public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
        {
            foreach (var propertyDefinition in propertyDefinitions)
            {
                CreateOwnProperty(propertyDefinition);
            }
        }

        public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // Removal is done by the concrete definition against the wrapped row. Its boolean
            // result is returned unchanged.
            return ((PropertyDefinition)propertyDefinition).DeleteOwnProperty(this.WrapperElementFactoryTableRow);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract contract, IPropertyValueData data)
        {
            // Value assignment is done by the definition itself, which is given this wrapper as
            // the owner.
            return definition.AssignPropertyValue(this, contract, data);
        }

        public void Evaluate()
        {
            // Formula evaluation runs through the registry's shared property-owner behavior on the
            // wrapped row, which is seen here as a property owner.
            Registry.PropertyOwnerBehavior.EvaluateFormulas(WrapperPropertyOwner, null, false);
        }

        public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract, IPropertyValueData valueData)
        {
            return definition.IsValueValidByUniqueness(this, contract, valueData);
        }

        public IContractRealization RealizeContract(IContract contract)
        {
            // The shared behavior realizes the contract on the wrapped row, and the raw
            // realization it returns is wrapped by the factory.
            var item = Registry.PropertyOwnerBehavior.RealizeContract(WrapperElementFactoryTableRow, contract);
            return Registry.Factory.Create(item) as IContractRealization;
        }

        public bool DerealizeContract(IContract contract)
        {
            return Registry.PropertyOwnerBehavior.DerealizeContract(WrapperElementFactoryTableRow, contract);
        }

        public void Delete()
        {
            // The delete is passed as a lambda, so the deletion logger decides when the delete
            // runs around its logging.
            Registry.EventLoggersSource.ElementFactoryTableRowLogger.LogDeleting(() => WrapperElementFactoryTableRow.Delete(), WrapperElementFactoryTableRow);
        }

        public IViewpoint2dFactoryTable CreateViewpoint2dFactoryTable()
        {
            // The 2D and 3D creators both go through the viewpoint factory table logger, which
            // runs the creation lambda and returns the created item for wrapping.
            var item = Registry.EventLoggersSource.ViewpointFactoryTableLogger.LogCreating(() => WrapperElementFactoryTableRow.CreateViewpoint2dFactoryTable(), WrapperElementFactoryTableRow);
            return Registry.Factory.Create(item) as IViewpoint2dFactoryTable;
        }

        public IViewpoint3dFactoryTable CreateViewpoint3dFactoryTable()
        {
            var item = Registry.EventLoggersSource.ViewpointFactoryTableLogger.LogCreating(() => WrapperElementFactoryTableRow.CreateViewpoint3dFactoryTable(), WrapperElementFactoryTableRow);
            return Registry.Factory.Create(item) as IViewpoint3dFactoryTable;
        }

        public void AddDynamicProperty(IContractPropertySource contractPropertySource)
        {
            Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperElementFactoryTableRow, contractPropertySource);
        }

        /// <summary>
        /// The role properties read the related object from the wrapped row on every access and
        /// wrap it again; nothing is cached.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IElementFactoryTable ElementFactoryTable
        {
            get
            {
                var item = WrapperElementFactoryTableRow.ElementFactoryTable;
                return Registry.Factory.Create(item) as IElementFactoryTable;
            }
        }

        [MetaMemberType(MemberTypes.Role)]
        public IViewpoint2dFactoryTable Viewpoint2dFactoryTable
        {
            get
            {
                var item = WrapperElementFactoryTableRow.Viewpoint2dFactoryTable;
                return Registry.Factory.Create(item) as IViewpoint2dFactoryTable;
            }
        }

        [MetaMemberType(MemberTypes.Role)]
        public IViewpoint3dFactoryTable Viewpoint3dFactoryTable
        {
            get
            {
                var item = WrapperElementFactoryTableRow.Viewpoint3dFactoryTable;
                return Registry.Factory.Create(item) as IViewpoint3dFactoryTable;
            }
        }

        public IModelCollection<IContract> RealizedContracts
        {
            get
            {
                // Collection properties return the collection of the cached member, so repeated
                // reads reuse one member until the soft reference no longer holds it.
                return Registry.Factory.EnsureCollectionMember(ref _realizedContractsMember, WrapperElementFactoryTableRow.RealizedContracts, this, "RealizedContracts").Collection;
            }
        }

        public IModelCollection<IContract> AllContracts
        {
            get
            {
                return Registry.Factory.EnsureCollectionMember(ref _allContractsMember, WrapperElementFactoryTableRow.AllContracts, this, "AllContracts").Collection;
            }
        }

        public IModelCollection<IConcept> InheritedConcepts
        {
            get
            {
                return Registry.Factory.EnsureCollectionMember(ref _inheritedConceptsMember, WrapperElementFactoryTableRow.InheritedConcepts, this, "InheritedConcepts").Collection;
            }
        }

        public IModelCollection<IConcept> AutoAppointedConcepts
        {
            get
            {
                return Registry.Factory.EnsureCollectionMember(ref _autoAppointedConceptsMember, WrapperElementFactoryTableRow.AutoAppointedConcepts, this, "AutoAppointedConcepts").Collection;
            }
        }

        public IModelCollection<IProperty> Properties
        {
            get
            {
                // Unlike the other collections, Properties goes through the registry's wrapping
                // method and passes a lambda, so the source collection is read through the
                // delegate rather than at the time of the call.
                return Registry.EnsureCollectionWrappingMember(ref _propertiesMember, () => WrapperElementFactoryTableRow.Properties, this, "Properties").Collection;
            }
        }

        public IModelCollection<IPropertyOwnerScope> Scopes
        {
            get
            {
                return Registry.Factory.EnsureCollectionMember(ref _scopesMember, WrapperElementFactoryTableRow.Scopes, this, "Scopes").Collection;
            }
        }

        /// <summary>
        /// Reads and writes pass straight to the wrapped row, with no validation or notification
        /// added here.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public System.Guid Guid
        {
            get
            {
                return WrapperElementFactoryTableRow.Guid;
            }
            set
            {
                WrapperElementFactoryTableRow.Guid = value;
            }
        }

        public string AbsoluteCode => WrapperElementFactoryTableRow.AbsoluteCode;

        public IModelCollection<IProperty> CoreProperties
        {
            get
            {
                return Registry.Factory.EnsureCollectionMember(ref _corePropertiesMember, WrapperElementFactoryTableRow.CoreProperties, this, "CoreProperties").Collection;
            }
        }

        public System.Guid Id => WrapperElementFactoryTableRow.Id;

        /// <summary>
        /// Set only in the constructor; the Wrapper* properties below expose this same object under
        /// other interface types.
        /// </summary>
        public Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IElementFactoryTableRow WrapperElementFactoryTableRow { get; }

        public Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner WrapperPropertyOwner => WrapperElementFactoryTableRow;

        public Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperElementFactoryTableRow;

        public Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperElementFactoryTableRow;

        public Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperElementFactoryTableRow;

        public bool CanRealizeContract(IContract contract)
        {
            // A null contract passes null on to the wrapped row, and the same holds for Derealize
            // and Realizes; the row decides what null means.
            return WrapperElementFactoryTableRow.CanRealizeContract(contract?.WrapperContract);
        }

        public bool CanDerealizeContract(IContract contract)
        {
            return WrapperElementFactoryTableRow.CanDerealizeContract(contract?.WrapperContract);
        }

        public bool Realizes(IContract contract)
        {
            return WrapperElementFactoryTableRow.Realizes(contract?.WrapperContract);
        }

        public IModelCollection<IProperty> GetProperties(PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            // The options are converted to the wrapped enum before the query.
            var items = WrapperElementFactoryTableRow.GetProperties(EnumConverter.FromPropertyCollectionOptions(options));
            // A new collection is built on each call, so changes to it do not reach the cached
            // Properties member.
            var collection = new ModelCollection<IProperty>(SubscriptionsManager);
            // The explicit cast makes a non-property result throw InvalidCastException rather than
            // give a null entry.
            collection.Assign(items.Select(item => (IProperty)Registry.Factory.Create(item)));
            return collection;
        }

        public IPropertyValue GetPropertyValue(string propDefCode)
        {
            var item = WrapperElementFactoryTableRow.GetPropertyValue(propDefCode);
            return Registry.Factory.Create(item) as IPropertyValue;
        }

        public IProperty GetProperty(string propDefCode, IContract contract = null, bool ignoreEvents = false)
        {
            // A null contract is passed on as null. ignoreEvents goes through unchanged to the
            // wrapped lookup.
            var item = WrapperElementFactoryTableRow.GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents);
            return Registry.Factory.Create(item) as IProperty;
        }

        public IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false)
        {
            var item = WrapperElementFactoryTableRow.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);
            return Registry.Factory.Create(item) as IProperty;
        }

        public IContractRealization GetContractRealization(IContract contract)
        {
            var item = WrapperElementFactoryTableRow.GetContractRealization(contract?.WrapperContract);
            return Registry.Factory.Create(item) as IContractRealization;
        }

        public override bool WrapperIsAlive()
        {
            // A missing wrapped row counts as not alive rather than throwing.
            return WrapperElementFactoryTableRow?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base marks its own state first, then the wrapped row is told to mark its derived
            // data.
            base.WrapperSignAllDerived();
            WrapperElementFactoryTableRow?.SignAllDerived();
        }

        public Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperElementFactoryTableRow;

        public string GetDefaultLocation()
        {
            return WrapperElementFactoryTableRow.GetDefaultLocation();
        }

        /// <summary>
        /// This row type never reports a linked element.
        /// </summary>
        public IElement LinkedElement => null;

        [MetaMemberType(MemberTypes.Role)]
        public IGroup OwnerGroup
        {
            get
            {
                // The group is found by walking table, factory, group with no null checks, so a
                // row without a table or factory throws NullReferenceException.
                return Registry.Factory.CreateGroup(WrapperElementFactoryTableRow.ElementFactoryTable.ElementFactory.Group);
            }
        }

        public IModelCollection<ILink> Links
        {
            get
            {
                // Links is cached like the other collection members, through _linksMember.
                return Registry.Factory.EnsureCollectionMember(ref _linksMember, WrapperElementFactoryTableRow.Links, this, "Links").Collection;
            }
        }

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkable WrapperLinkable => WrapperElementFactoryTableRow;

        public ILinkInstance GetLinkInstance(ILink link)
        {
            var item = WrapperElementFactoryTableRow.GetLinkInstance(link?.WrapperLink);
            return Registry.Factory.Create(item) as ILinkInstance;
        }

        public ILink GetLink(ILinkDefinitionEnd linkDefinitionEnd)
        {
            var item = WrapperElementFactoryTableRow.GetLink(linkDefinitionEnd?.WrapperLinkDefinitionEnd);
            return Registry.Factory.Create(item) as ILink;
        }

        public ILinkableEndsTree CreateLinkableEndsTree(LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.None, System.Collections.Generic.ISet<LinkEndMultiplicity> showMultiplicities = null)
        {
            // The tree is built from the wrapped row seen as a linkable, and the raw tree result
            // is then wrapped by the factory.
            var result = Registry.TreeRegistry.CreateLinkableEndsTree(WrapperLinkable, options, showMultiplicities);
            return Registry.Factory.CreateLinkableEndsTree(result);
        }

        public IElementLinksTree CreateLinksTree(ElementLinksTreeOptions options = ElementLinksTreeOptions.None)
        {
            // The links tree uses the wrapped row directly; this is the same object as
            // WrapperLinkable above.
            var result = Registry.TreeRegistry.CreateElementLinksTree(WrapperElementFactoryTableRow, options);
            return Registry.Factory.CreateElementLinksTree(result);
        }
    }

}
