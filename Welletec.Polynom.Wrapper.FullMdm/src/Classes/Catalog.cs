/*
 * Presents a lower-level catalog object from the Properties model through the FullMdm ICatalog
 * interface, exposing its properties, groups, link definition ends and property-owner scope
 * queries. The constructor stores the wrapped catalog, subscribes to it and builds an identifier
 * before any member is used. Setters, copying and deleting hand the actual change to the catalog
 * logger as a delegate that acts on the wrapped catalog. Collections are built on demand through
 * the registry factory and held in soft references. The long list of Wrapper* properties returns
 * that one wrapped instance under each interface it implements, for base classes and helpers that
 * expect a specific view.
 */
using System;
using System.Collections.Generic;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using CatalogLogger = Welletec.Polynom.Wrapper.FullMdm.EventLog.CatalogLogger;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class Catalog : MultiCatalog, Wrapper.FullMdm.Interfaces.ICatalog
    {
        /// <summary>
        /// Backing references for Groups and LinkDefinitionEnds; they are passed by ref to
        /// EnsureCollectionMember, so that call can store the member it builds into them.
        /// </summary>
        private Welletec.Polynom.Common.ManagedRef.SoftReference<ICollectionWrappingMember<Wrapper.FullMdm.Interfaces.IGroup>> _groupsMember;
        private Welletec.Polynom.Common.ManagedRef.SoftReference<ICollectionWrappingMember<Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd>> _linkDefinitionEndsMember;

        public Catalog(
            Properties.Extensions.Model.StandardReferences.ICatalog wrapperCatalog,
            Wrapper.FullMdm.Registries.IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            Helpers.IObjectIdMapper objectIdMapper) : base(wrapperCatalog, registry, subscriptionsManager,
            objectIdMapper)
        {
            // CopyTo and Delete cast Logger to CatalogLogger, so those methods depend on this
            // being the catalog logger from the registry.
            Logger = Registry.EventLoggersSource.CatalogLogger;
            WrapperCatalog = wrapperCatalog;
            // Subscribes the base class's property subscriber to the wrapped catalog, so its
            // changes reach this wrapper's subscribers.
            MainPropertySubscriber.SubscribeTo(WrapperCatalog);
            // Identifier is assigned only if ObjectType has a member named "Catalog"; otherwise it
            // keeps whatever the base constructor left.
            if (Enum.TryParse("Catalog", out ObjectType type))
            {
                Identifier = new ApiObjectIdentifier(type, WrapperCatalog.ObjectId);
            }
        }

        /// <summary>
        /// Storage type is read live from the wrapped catalog and converted to the wrapper's enum
        /// on every access, so nothing here is cached.
        /// </summary>
        public override ObjectStorageType WrapperStorageType =>
             FullMdm.Helpers.EnumConverter.ToObjectStorageType(WrapperCatalog.StorageType);

        public override bool WrapperWriteAccess => WrapperCatalog.WriteAccess;

        #region Extender properties
            public int IconCode
            {
                get => WrapperCatalog.IconCode;
                set
                {
                    // The old value is read through the getter, so the comparison is against the
                    // wrapped catalog's current value; setting an equal value skips the logger and
                    // writes nothing.
                    var oldValue = IconCode;
                    var newValue = value;
                    
                    if (oldValue != newValue)
                    {
                        // The logger receives a delegate that assigns the icon on the catalog it
                        // is given, together with the wrapped catalog, the resource name of the
                        // property and both values.
                        Logger.LogPropertyEditing((catalog, oldValue, newValue) => catalog.IconCode = newValue
                            , WrapperCatalog, StringResources.IconCode, oldValue, newValue);
                    }
                }
            }
            [GenerationOptions(GenerationOptions.IsRtf)]
            public string Description
            {
                get => WrapperCatalog.Description;
                set
                {
                    var oldValue = Description;
                    var newValue = value;
                    
                    if (oldValue != newValue)
                    {
                        // Description goes through the variant named without values, unlike
                        // IconCode, which passes its values to LogPropertyEditing.
                        Logger.LogPropertyEditingWithoutValues((catalog, oldValue, newValue) => catalog.Description = newValue
                            , WrapperCatalog, StringResources.Description, oldValue, newValue);
                    }
                }
            }
        #endregion //Extender properties
     
        #region Methods
            public Wrapper.FullMdm.Interfaces.ICatalog CopyTo(Wrapper.FullMdm.Interfaces.IReference destinationReference, string nameOfTheCopy,
                Wrapper.FullMdm.Enums.ClassificationCopyingOptions options)
            {
                // The delegate copies the wrapped catalog into the destination's wrapped
                // reference, converting the options enum and adding the factory's protection
                // callback; the lower-level result is then wrapped by the factory.
                var result = ((CatalogLogger)Logger).LogCopying(
                    catalog => catalog.CopyTo(destinationReference.WrapperReference, nameOfTheCopy,
                        Wrapper.FullMdm.Helpers.EnumConverter.FromClassificationCopyingOptions(options), Registry.Factory.CheckProtectionCallbackFunc()),
                    WrapperCatalog);
                return Registry.Factory.CreateCatalog(result);
            }
            
            public Wrapper.FullMdm.Interfaces.IGroup CreateGroup(string name, bool? isEntry = null, int? iconCode = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
            {
                // The caller's id is used when HasId accepts it; otherwise a new GUID comes from
                // CombGuidHelper, e.g. a null id always gets a generated one.
                var groupInternal = WrapperCatalog.CreateGroup(id.HasId() ? id.Value : CombGuidHelper.NewGuid(), name);
                // IsEntry and IconCode are set only when supplied, leaving the wrapped group's own
                // values in place otherwise.
                if (isEntry != null)
                {
                    groupInternal.IsEntry = isEntry.Value;
                }
                if (iconCode != null)
                {
                    groupInternal.IconCode = iconCode.Value;
                }
                return Registry.Factory.CreateGroup(groupInternal);    
            }
            
            public IEnumerable<T> GetEnumerable<T>() where T : class, Wrapper.FullMdm.Interfaces.IPropertyOwner
            {
                // The scope passed to the registry is the wrapped catalog, not this wrapper.
                return Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperCatalog);
            }
            
            /// <summary>
            /// This method is allowed to be called on the server via public API.
            /// </summary>
            [GenerationOptions(GenerationOptions.UseServerRealization)]
            public IEnumerable<Wrapper.FullMdm.Interfaces.IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false) where T : class, Wrapper.FullMdm.Interfaces.IPropertyOwner
            {
                // Unlike GetEnumerable, this passes the wrapper itself to the registry.
                return Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
            }
        
            /// <summary>
            /// Deletion runs inside LogDeleting on WrapperDeleteableApiObject, which is the same
            /// instance as WrapperCatalog.
            /// </summary>
            public void Delete()
            {
                ((CatalogLogger)Logger).LogDeleting(() => WrapperDeleteableApiObject.Delete(), WrapperCatalog);
            }

        #endregion// Methods
        
        #region Interface Properties
            /// <summary>
            /// Groups are built over the multi-catalog's FilteredGroups, and the property name is
            /// passed to the factory with the owner.
            /// </summary>
            public IModelCollection<Wrapper.FullMdm.Interfaces.IGroup> Groups =>
                Registry.Factory.EnsureCollectionMember(ref _groupsMember, WrapperMultiCatalog.FilteredGroups, this, nameof(Groups)).Collection;
            public IModelCollection<Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd> LinkDefinitionEnds =>
                Registry.Factory.EnsureCollectionMember(ref _linkDefinitionEndsMember, WrapperLinkScope.LinkDefinitionEnds, this, nameof(LinkDefinitionEnds)).Collection;
        #endregion //Interface Properties
    
    
    #region Properties
     /// <summary>
     /// Set once in the constructor; every Wrapper* property below returns this same instance
     /// through a different interface.
     /// </summary>
     public Properties.Extensions.Model.StandardReferences.ICatalog WrapperCatalog { get; }
     public Properties.Extensions.Model.Catalogization.IMultiCatalog WrapperMultiCatalog => WrapperCatalog;
     public Common.Extensions.Model.Catalogization.IBaseCatalog WrapperBaseCatalog => WrapperCatalog;
     public Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperCatalog;
     public Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperCatalog;
     public Properties.Extensions.Model.Catalogization.Security.ICatalogWithSecurity WrapperCatalogWithSecurity => WrapperCatalog;
     public Properties.Extensions.Model.Catalogization.Security.IStructureItemWithSecurity WrapperStructureItemWithSecurity => WrapperCatalog;
     public Properties.Extensions.Model.Ownership.Table.IStructureItemWithTableSettings WrapperStructureItemWithTableSettings => WrapperCatalog;
     public Properties.Extensions.Model.Formulas.IFormulaAppointer WrapperFormulaAppointer => WrapperCatalog;
     public Properties.Extensions.Model.ClassIds.IAbleToHaveClassId WrapperAbleToHaveClassId => WrapperCatalog;
     public Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer WrapperConceptAppointer => WrapperCatalog;
     public Properties.Extensions.Model.StandardReferences.IReferenceEntry WrapperReferenceEntry => WrapperCatalog;
     public Properties.Extensions.Model.Scopes.ILinkScope WrapperLinkScope => WrapperCatalog;
     public Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperCatalog;
     public Properties.Extensions.Model.StandardReferences.IGroupOwner WrapperGroupOwner => WrapperCatalog;
     public Common.Extensions.Model.Catalogization.IBaseGroupOwner WrapperBaseGroupOwner => WrapperCatalog;
     public Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperCatalog;
     public Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperCatalog;
     public Common.Extensions.Model.Presentation.IAbleToHaveIcon WrapperAbleToHaveIcon => WrapperCatalog;
     public Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperCatalog;
     public Properties.Extensions.Model.StandardReferences.IStructureItem WrapperStructureItem => WrapperCatalog;
    #endregion //Properties
    
    #region Methods
     /// <summary>
     /// A null propertyOwner reaches the wrapped Contains as null rather than failing here.
     /// </summary>
     public bool Contains(Wrapper.FullMdm.Interfaces.IPropertyOwner propertyOwner)
            { return WrapperCatalog.Contains(propertyOwner?.WrapperPropertyOwner); }
     public IModelCollection<T> ToCollection<T>() where T: class, Wrapper.FullMdm.Interfaces.IPropertyOwner
            { return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperCatalog); }

    #endregion //Methods
    
         #region WrapperBasicMethods
             public override bool WrapperIsAlive()
             {
                 // A missing wrapped catalog counts as not alive instead of throwing.
                 return WrapperCatalog?.IsAlive ?? false;
             }
             
             /// <summary>
             /// The base class signs its own derived data first, then the wrapped catalog does the
             /// same if present.
             /// </summary>
             public override void WrapperSignAllDerived()
             {
                 base.WrapperSignAllDerived();
                 WrapperCatalog?.SignAllDerived();
             }
         #endregion // WrapperBasicMethods
    }
}
