/*
 * Adapts a lower-level element factory table row to the API-facing model interfaces. Nearly every
 * member forwards to the wrapped row in WrapperElementFactoryTableRow or to a service reached
 * through Registry, then passes the result through Registry.Factory to get its API-level
 * counterpart. The constructor stores the wrapped row, subscribes to it and builds the identifier
 * from its ObjectId, so the wrapped row must be set before any other member runs. Most collection
 * properties build their wrapping member on first read and reuse it, while Properties and
 * GetProperties build new wrappers on every call.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using IPropertyOwnerScope = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwnerScope;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    internal partial class ElementFactoryTableRow : ApiObject, IElementFactoryTableRow
    {
        /// <summary>
        /// The wrapped row is assigned first because both the subscription and the identifier read
        /// it. Parsing the name of ObjectType.ElementFactoryTableRow yields that same enum member,
        /// so the identifier combines that type with the wrapped row's ObjectId.
        /// </summary>
        public ElementFactoryTableRow(
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IElementFactoryTableRow wrapperElementFactoryTableRow,
            IFullMdmRegistry registry,
            Welletec.Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperElementFactoryTableRow = wrapperElementFactoryTableRow;
            MainPropertySubscriber.SubscribeTo(WrapperElementFactoryTableRow, new Welletec.Polynom.Common.Subscriptions.SubscriptionInfo(Welletec.Polynom.Common.Subscriptions.SubscriptionPriority.Normal), Welletec.Polynom.Common.Subscriptions.SubscriptionMode.Required);
            if (Enum.TryParse(nameof(ObjectType.ElementFactoryTableRow), out ObjectType objType))
            {
                Identifier = new ApiObjectIdentifier(objType, wrapperElementFactoryTableRow.ObjectId);
            }
        }

        #region Properties

        /// <summary>
        /// Casts the wrapped row to IStoreable, so an InvalidCastException is thrown if it does not
        /// implement that interface; the raw storage type is then mapped with ToObjectStorageType.
        /// </summary>
        public override ObjectStorageType WrapperStorageType { get => ((IStoreable)WrapperElementFactoryTableRow).StorageType.ToObjectStorageType(); }

        public override bool WrapperWriteAccess { get => ((IStoreable)WrapperElementFactoryTableRow).WriteAccess; }

        /// <summary>
        /// A direct enum cast maps by underlying numeric value, so the wrapped protection values
        /// must line up with the Protection members.
        /// </summary>
        public Protection GetProtection() => (Protection)WrapperElementFactoryTableRow.GetProtection();


        /// <summary>
        /// The result is the same new collection that the options-only overload builds; nothing is
        /// filtered by group.
        /// </summary>
        public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            // Нет иерархии групп, так что без контекста
            return GetProperties(options);
        }

        /// <summary>
        /// When TileImage is null, null is handed to the factory, and the `as` cast returns null
        /// whenever the created object is not an IImagePropertyValue.
        /// </summary>
        public IImagePropertyValue TileImage => Registry.Factory.Create(WrapperElementFactoryTableRow.TileImage?.Value) as IImagePropertyValue;

        /// <summary>
        /// Builds a default-valued proxy from the definition and assigns it to the wrapped row with
        /// the definition's default measure unit, or null if there is none; the out result is
        /// discarded. The definition must be the concrete PropertyDefinition, or the cast throws.
        /// </summary>
        public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
        {
            var propValue = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();
            var measUnit = ((PropertyDefinition)propertyDefinition).DefaultMeasureUnit?.WrapperMeasureUnit;
            ((PropertyDefinition)propertyDefinition).AssignPropertyValue(WrapperElementFactoryTableRow, propertyDefinition.WrapperPropertyDefinition, propValue, measUnit, out _);
        }

        /// <summary>
        /// Each definition is handled in turn; if one throws, properties already created for
        /// earlier definitions are not removed here.
        /// </summary>
        public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
        {
            foreach (var propertyDefinition in propertyDefinitions)
            {
                CreateOwnProperty(propertyDefinition);
            }
        }

        /// <summary>
        /// The definition itself removes the property from the wrapped row and reports the outcome;
        /// it must be a PropertyDefinition instance for the call to succeed.
        /// </summary>
        public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition)
        {
            return (propertyDefinition as PropertyDefinition).DeleteOwnProperty(WrapperElementFactoryTableRow);
        }

        /// <summary>
        /// Unlike CreateOwnProperty, this passes the API object itself (not the wrapped row) to the
        /// definition, which performs the assignment.
        /// </summary>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract contract, IPropertyValueData data)
        {
            return definition.AssignPropertyValue(this, contract, data);
        }

        /// <summary>
        /// WrapperPropertyOwner is the same wrapped row, so formulas are evaluated on it; the null
        /// and false arguments are passed through unchanged.
        /// </summary>
        public void Evaluate()
        {
            Registry.PropertyOwnerBehavior.EvaluateFormulas(this.WrapperPropertyOwner, null, false);
        }

        /// <summary>
        /// Uniqueness is decided by the definition, given this API object, the contract and the
        /// candidate value.
        /// </summary>
        public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract, IPropertyValueData valueData)
        {
            return definition.IsValueValidByUniqueness(this, contract, valueData);
        }

        /// <summary>
        /// The API-level contract is passed to the behavior as is, whereas CanRealizeContract
        /// unwraps it to WrapperContract first; the returned wrapper realization is converted back
        /// through the factory.
        /// </summary>
        public IContractRealization RealizeContract(IContract contract)
        {
            var wrapperContractRealization = Registry.PropertyOwnerBehavior.RealizeContract(WrapperElementFactoryTableRow, contract);
            return Registry.Factory.Create(wrapperContractRealization) as IContractRealization;
        }

        /// <summary>
        /// Returns whatever boolean the behavior reports for removing the contract from the wrapped
        /// row.
        /// </summary>
        public bool DerealizeContract(IContract contract)
        {
            return Registry.PropertyOwnerBehavior.DerealizeContract(WrapperElementFactoryTableRow, contract);
        }

        #endregion

        #region IDeleteable

        /// <summary>
        /// The deletion is not called directly: it is handed to the row logger as a callback,
        /// together with the wrapped row, and happens only when the logger runs it.
        /// </summary>
        public void Delete()
        {
            Registry.EventLoggersSource.ElementFactoryTableRowLogger.LogDeleting(
                () =>
                {
                    WrapperElementFactoryTableRow.Delete();
                },
                WrapperElementFactoryTableRow);
        }

        #endregion IDeleteable

        /// <summary>
        /// The wrapped row creates the 2D table inside the callback given to LogCreating; the value
        /// the logger returns is converted through the factory, and the `as` cast gives null for
        /// any other type.
        /// </summary>
        public IViewpoint2dFactoryTable CreateViewpoint2dFactoryTable()
        {
            var vpf = Registry.EventLoggersSource.ViewpointFactoryTableLogger.LogCreating(
                () =>
                {
                    return WrapperElementFactoryTableRow.CreateViewpoint2dFactoryTable();
                },
                WrapperElementFactoryTableRow);
            return Registry.Factory.Create(vpf) as IViewpoint2dFactoryTable;
        }

        /// <summary>
        /// Mirrors the 2D variant and uses the same viewpoint factory table logger.
        /// </summary>
        public IViewpoint3dFactoryTable CreateViewpoint3dFactoryTable()
        {
            var vpf = Registry.EventLoggersSource.ViewpointFactoryTableLogger.LogCreating(
                () =>
                {
                    return WrapperElementFactoryTableRow.CreateViewpoint3dFactoryTable();
                },
                WrapperElementFactoryTableRow);
            return Registry.Factory.Create(vpf) as IViewpoint3dFactoryTable;
        }

        /// <summary>
        /// The contract property source is added to the wrapped row by PropertyOwnerBehavior, not
        /// by the row itself.
        /// </summary>
        public void AddDynamicProperty(IContractPropertySource contractPropertySource)
        {
            Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperElementFactoryTableRow, contractPropertySource);
        }

        #region Navigation properties

        /// <summary>
        /// Navigation properties are not cached: each read asks the factory again for the current
        /// wrapped table.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IElementFactoryTable ElementFactoryTable => Registry.Factory.Create(WrapperElementFactoryTableRow.ElementFactoryTable) as IElementFactoryTable;

        [MetaMemberType(MemberTypes.Role)]
        public IViewpoint2dFactoryTable Viewpoint2dFactoryTable => Registry.Factory.Create(WrapperElementFactoryTableRow.Viewpoint2dFactoryTable) as IViewpoint2dFactoryTable;

        [MetaMemberType(MemberTypes.Role)]
        public IViewpoint3dFactoryTable Viewpoint3dFactoryTable => Registry.Factory.Create(WrapperElementFactoryTableRow.Viewpoint3dFactoryTable) as IViewpoint3dFactoryTable;


        /// <summary>
        /// Stays null until RealizedContracts is first read; afterwards the same member, and
        /// therefore the same collection, is returned on every read.
        /// </summary>
        private ICollectionWrappingMember<IContract> _realizedContractsMember = null;
        public IModelCollection<IContract> RealizedContracts
        {
            get
            {
                _realizedContractsMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract, IContract>(WrapperElementFactoryTableRow.RealizedContracts, this);
                return _realizedContractsMember.Collection;
            }
        }

        /// <summary>
        /// Lazily filled on the first read of AllContracts and reused after that.
        /// </summary>
        private ICollectionWrappingMember<IContract> _allContractsMember = null;
        public IModelCollection<IContract> AllContracts
        {
            get
            {
                _allContractsMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract, IContract>(WrapperElementFactoryTableRow.AllContracts, this);
                return _allContractsMember.Collection;
            }
        }

        /// <summary>
        /// Lazily filled on the first read of InheritedConcepts and reused after that.
        /// </summary>
        private ICollectionWrappingMember<IConcept> _inheritedConceptsMember = null;
        public IModelCollection<IConcept> InheritedConcepts
        {
            get
            {
                _inheritedConceptsMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(WrapperElementFactoryTableRow.InheritedConcepts, this);
                return _inheritedConceptsMember.Collection;
            }
        }

        /// <summary>
        /// Lazily filled on the first read of AutoAppointedConcepts and reused after that.
        /// </summary>
        private ICollectionWrappingMember<IConcept> _autoAppointedConceptsMember = null;
        public IModelCollection<IConcept> AutoAppointedConcepts
        {
            get
            {
                _autoAppointedConceptsMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(WrapperElementFactoryTableRow.AutoAppointedConcepts, this);
                return _autoAppointedConceptsMember.Collection;
            }
        }

        /// <summary>
        /// Unlike the cached collections, this goes through Registry.CreateCollectionWrappingMember
        /// on every read, so each access yields a new member wrapping the wrapped row's Properties.
        /// </summary>
        public IModelCollection<IProperty> Properties => Registry.CreateCollectionWrappingMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty, IProperty>(WrapperElementFactoryTableRow.Properties, this).Collection;

        /// <summary>
        /// Lazily filled on the first read of CoreProperties and reused after that.
        /// </summary>
        private ICollectionWrappingMember<IProperty> _corePropertiesMember = null;
        public IModelCollection<IProperty> CoreProperties
        {
            get
            {
                _corePropertiesMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty, IProperty>(WrapperElementFactoryTableRow.CoreProperties, this);
                return _corePropertiesMember.Collection;
            }
        }

        /// <summary>
        /// Maps wrapper IOwnerScope items to the FullMdm IPropertyOwnerScope chosen by the using
        /// alias at the top, which settles the name clash with the scopes namespace.
        /// </summary>
        private ICollectionWrappingMember<IPropertyOwnerScope> _scopesMember = null;
        public IModelCollection<IPropertyOwnerScope> Scopes
        {
            get
            {
                _scopesMember ??= Registry.Factory.CreateCollectionMember<IOwnerScope, IPropertyOwnerScope>(WrapperElementFactoryTableRow.Scopes, this);
                return _scopesMember.Collection;
            }
        }

        /// <summary>
        /// Both reading and writing go straight to the wrapped row; nothing is stored in this
        /// object.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public Guid Guid { get => WrapperElementFactoryTableRow.Guid; set => WrapperElementFactoryTableRow.Guid = value; }

        /// <summary>
        /// Read through an interface cast, which throws if the wrapped row does not implement
        /// IAbsoluteCodeableApiObject.
        /// </summary>
        public string AbsoluteCode => ((Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject)WrapperElementFactoryTableRow).AbsoluteCode;

        /// <summary>
        /// Read through an IAbleToHaveId cast of the wrapped row.
        /// </summary>
        public Guid Id => ((Welletec.Polynom.Wrapper.Common.Extensions.Model.IAbleToHaveId)WrapperElementFactoryTableRow).Id;

        #endregion Navigation properties
        #region Wrapper
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IElementFactoryTableRow WrapperElementFactoryTableRow { get; }

        /// <summary>
        /// These wrapper views all return the same wrapped row, typed as the interface each caller
        /// expects.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner WrapperPropertyOwner => WrapperElementFactoryTableRow;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperElementFactoryTableRow;

        public IDeleteable WrapperDeleteableApiObject => WrapperElementFactoryTableRow;

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperElementFactoryTableRow;

        #endregion Wrapper

        /// <summary>
        /// A null contract is passed on as null to the wrapped row, which then gives the answer.
        /// </summary>
        public bool CanRealizeContract(IContract contract)
        {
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

        /// <summary>
        /// Every call creates a new ModelCollection tied to SubscriptionsManager and fills it from
        /// the wrapped row's properties. Each item is converted with a direct cast, so a factory
        /// result that is not an IProperty throws instead of becoming null.
        /// </summary>
        public IModelCollection<IProperty> GetProperties(PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            var props = WrapperElementFactoryTableRow.GetProperties(options.FromPropertyCollectionOptions());
            var col = new ModelCollection<IProperty>(SubscriptionsManager);
            col.Assign(props.Select(item => (IProperty)Registry.Factory.Create(item)));
            return col;
        }

        /// <summary>
        /// The property value is looked up by definition code on the wrapped row and then wrapped.
        /// </summary>
        public IPropertyValue GetPropertyValue(string propDefCode)
        {
            var pv = WrapperElementFactoryTableRow.GetPropertyValue(propDefCode);
            return Registry.Factory.Create(pv) as IPropertyValue;
        }

        #region Возвращает свойство ресурса по коду определения свойства

        /// <summary>
        /// An omitted or null contract is passed as null; ignoreEvents is passed through unchanged.
        /// </summary>
        public IProperty GetProperty(string propDefCode, IContract contract = null, bool ignoreEvents = false)
        {
            var prop = WrapperElementFactoryTableRow.GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents);
            return Registry.Factory.Create(prop) as IProperty;
        }

        /// <summary>
        /// A null qualifier is passed on as null to the wrapped row.
        /// </summary>
        public IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false)
        {
            var prop = WrapperElementFactoryTableRow.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);
            return Registry.Factory.Create(prop) as IProperty;
        }

        #endregion Возвращает свойство ресурса по коду определения свойства

        /// <summary>
        /// The lookup happens on the wrapped row with the unwrapped contract; the `as` cast gives
        /// null if the factory returns another type.
        /// </summary>
        public IContractRealization GetContractRealization(IContract contract)
        {
            var cr = WrapperElementFactoryTableRow.GetContractRealization(contract?.WrapperContract);
            return Registry.Factory.Create(cr) as IContractRealization;
        }

        #region Дочерние объекты

        /// <summary>
        /// Reports false when no wrapped row is set; otherwise returns the row's own IsAlive flag.
        /// </summary>
        public override bool WrapperIsAlive()
        {
            return WrapperElementFactoryTableRow?.IsAlive ?? false;
        }

        /// <summary>
        /// The base marking runs before the wrapped row is marked; a null wrapped row is skipped.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();

            WrapperElementFactoryTableRow?.SignAllDerived();
        }

        #endregion Дочерние объекты

        #region implementation ILocateableApiObject

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperElementFactoryTableRow;

        /// <summary>
        /// The default location comes unchanged from the wrapped row.
        /// </summary>
        public string GetDefaultLocation()
        {
            return WrapperElementFactoryTableRow.GetDefaultLocation();
        }

        #endregion implementation ILocateableApiObject

        /// <summary>
        /// A table row never exposes a linked element here; the property is always null.
        /// </summary>
        public IElement LinkedElement => null;

        #region Navigation properties

        /// <summary>
        /// Walks from the row to its table, then the table's factory, then the factory's group. No
        /// step is null-checked, so any missing link throws.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IGroup OwnerGroup => Registry.Factory.CreateGroup(WrapperElementFactoryTableRow.ElementFactoryTable.ElementFactory.Group);

        /// <summary>
        /// Lazily filled on the first read of Links and reused after that.
        /// </summary>
        private ICollectionWrappingMember<ILink> _linksMember = null;
        public IModelCollection<ILink> Links
        {
            get
            {
                _linksMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILink, ILink>(WrapperElementFactoryTableRow.Links, this);
                return _linksMember.Collection;
            }
        }
        #endregion Navigation properties

        #region Links
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkable WrapperLinkable => WrapperElementFactoryTableRow;

        /// <summary>
        /// A null link is passed on as null; the resulting instance is converted through the
        /// factory.
        /// </summary>
        public ILinkInstance GetLinkInstance(ILink link)
        {
            var prop = WrapperElementFactoryTableRow.GetLinkInstance(link?.WrapperLink);
            return Registry.Factory.Create(prop) as ILinkInstance;
        }

        /// <summary>
        /// A null definition end is passed on as null to the wrapped row.
        /// </summary>
        public ILink GetLink(ILinkDefinitionEnd linkDefinitionEnd)
        {
            var link = WrapperElementFactoryTableRow.GetLink(linkDefinitionEnd?.WrapperLinkDefinitionEnd);
            return Registry.Factory.Create(link) as ILink;
        }

        

        /// <summary>
        /// The tree is built from WrapperLinkable, which is the same wrapped row; a null
        /// showMultiplicities set is passed on unchanged.
        /// </summary>
        public ILinkableEndsTree CreateLinkableEndsTree(LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.None, ISet<LinkEndMultiplicity> showMultiplicities = null)
        {
            var tree = Registry.TreeRegistry.CreateLinkableEndsTree(WrapperLinkable, options, showMultiplicities);
            return Registry.Factory.CreateLinkableEndsTree(tree);
        }

        /// <summary>
        /// The tree registry builds the links tree directly from the wrapped row, and the factory
        /// converts it into the API tree.
        /// </summary>
        public IElementLinksTree CreateLinksTree(ElementLinksTreeOptions options = ElementLinksTreeOptions.None)
        {
            var tree = Registry.TreeRegistry.CreateElementLinksTree(WrapperElementFactoryTableRow, options);
            return Registry.Factory.CreateElementLinksTree(tree);
        }



        #endregion
    }
}
