/*
 * Wraps a catalog object from the properties model as a FullMdm API catalog. Reads go straight
 * through to the wrapped catalog. Edits, copying and deletion are routed through the catalog event
 * logger. The constructor must run before any other member is used: it takes the logger from the
 * registry, stores the wrapped catalog, subscribes to it and sets the identifier. Groups, link
 * definition ends and copies are handed back as API objects built by the registry factory, and
 * scope queries go to the property-owner scope registry. The long list of Wrapper* properties
 * returns the same wrapped instance, typed as each interface it implements.
 */
using System;
using System.Collections.Generic;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <remarks />
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class Catalog : MultiCatalog, ICatalog
    {
        /// <remarks />
        public Catalog(Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.ICatalog wrapperCatalog, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperCatalog, registry, subscriptionsManager, objectIdMapper)
        {
            // Logger must be set here, before any setter or operation runs. CopyTo and Delete cast
            // it to CatalogLogger, so they depend on the registry supplying its catalog logger.
            Logger = Registry.EventLoggersSource.CatalogLogger;
            WrapperCatalog = wrapperCatalog;
            // Registers this wrapper's main property subscriber on the wrapped catalog at
            // HostObject priority. This happens only after WrapperCatalog is assigned, because the
            // call reads that property.
            MainPropertySubscriber.SubscribeTo(WrapperCatalog, new SubscriptionInfo(SubscriptionPriority.HostObject));
            // The ObjectType value is looked up by the text of the class name. If the enum has no
            // member with that name, TryParse returns false and Identifier keeps whatever the base
            // constructor gave it.
            if (Enum.TryParse<Enums.ObjectType>(nameof(Catalog), out var objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperCatalog.ObjectId);
            }
        }

        /// <remarks />
        public override Enums.ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperCatalog.StorageType);

        /// <remarks />
        public override bool WrapperWriteAccess => WrapperCatalog.WriteAccess;

        /// <remarks />
        public int IconCode
        {
            // Not cached: each read asks the wrapped catalog, so the setter below always compares
            // against its current value.
            get => WrapperCatalog.IconCode;
            set
            {
                // The old value is read through the getter. When it equals the new value, nothing
                // is logged or written.
                var oldValue = IconCode;
                if (oldValue != value)
                {
                    // The logger gets the wrapped catalog, the IconCode resource name, and the old
                    // and new values. It calls back into this lambda, which does the actual write
                    // on the catalog it is given.
                    Logger.LogPropertyEditing((catalog, _, newValue) =>
                        {
                            catalog.IconCode = newValue;
                        },
                        WrapperCatalog,
                        StringResources.IconCode,
                        oldValue,
                        value);
                }
            }
        }


        /// <remarks />
        [GenerationOptions(GenerationOptions.IsRtf)]
        public string Description
        {
            get => WrapperCatalog.Description;
            set
            {
                // The != below is an ordinal string comparison, so null and an empty string count
                // as different and lead to a write.
                var oldValue = Description;
                if (oldValue != value)
                {
                    // Unlike IconCode, this goes through LogPropertyEditingWithoutValues, although
                    // the old and new texts are still passed as arguments. The lambda performs the
                    // write itself.
                    Logger.LogPropertyEditingWithoutValues((catalog, _, newValue) =>
                        {
                            catalog.Description = newValue;
                        },
                        WrapperCatalog,
                        StringResources.Description,
                        oldValue,
                        value);
                }
            }
        }


        /// <remarks />
        public ICatalog CopyTo(IReference destinationReference, string nameOfTheCopy, Enums.ClassificationCopyingOptions options)
        {
            // The copy runs inside LogCopying. The lambda unwraps the destination to its
            // WrapperReference, converts the options to the wrapped enum, and passes a
            // protection-check callback from the factory. The wrapped copy it returns is then
            // wrapped again as an API catalog.
            var wrappedResult = ((CatalogLogger)Logger).LogCopying(catalog => catalog.CopyTo(destinationReference.WrapperReference, nameOfTheCopy, EnumConverter.FromClassificationCopyingOptions(options), Registry.Factory.CheckProtectionCallbackFunc()), WrapperCatalog);
            return Registry.Factory.CreateCatalog(wrappedResult);
        }


        /// <remarks />
        public IGroup CreateGroup(string name, bool? isEntry = default, int? iconCode = default, Guid? id = default, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            // If id.HasId() is true, the caller's Guid becomes the group id; otherwise
            // CombGuidHelper makes a new one. Example: CreateGroup("A") with no id gets a fresh
            // comb Guid.
            var result = WrapperCatalog.CreateGroup(id.HasId()
                ? id.Value
                : Welletec.Polynom.Common.Helpers.CombGuidHelper.NewGuid(), name);
            // Optional settings are written to the new wrapped group only when supplied. A null
            // argument leaves the value the group was created with.
            if (isEntry.HasValue)
                result.IsEntry = isEntry.Value;
            if (iconCode.HasValue)
                result.IconCode = iconCode.Value;
            // Only the wrapped group is created above; this call gives the caller its API wrapper.
            return Registry.Factory.CreateGroup(result);
        }


        /// <remarks />
        public IEnumerable<T> GetEnumerable<T>() where T : class, IPropertyOwner
        {
            // Hands the wrapped catalog to the scope registry, whereas GetPropertyOwnerScopeItems
            // passes this API wrapper.
            return Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperCatalog);
        }

        /// <remarks />
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false) where T : class, IPropertyOwner
        {
            // Passes this wrapper and the simplify flag on to the registry, which builds the
            // items.
            return Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
        }


        /// <remarks />
        public void Delete()
        {
            ((CatalogLogger)Logger).LogDeleting(() => WrapperCatalog.Delete(), WrapperCatalog);
        }

        /// <summary>
        /// Backs Groups. It is created on the first read through ??= and reused after that, so
        /// every read returns the collection of the same member. The source is
        /// WrapperCatalog.FilteredGroups, and nameof(Groups) is passed as the property name.
        /// </summary>
        private ICollectionWrappingMember<IGroup> _groupsMember;
        /// <remarks />
        public IModelCollection<IGroup> Groups => (_groupsMember ??= Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.Catalogization.IMultiGroup, IGroup>(WrapperCatalog.FilteredGroups, this, nameof(Groups))).Collection;

        /// <summary>
        /// Backs LinkDefinitionEnds with the same lazy, create-once pattern as _groupsMember. Its
        /// source is WrapperCatalog.LinkDefinitionEnds.
        /// </summary>
        private ICollectionWrappingMember<ILinkDefinitionEnd> _linkDefinitionEndsMember;
        /// <remarks />
        public IModelCollection<ILinkDefinitionEnd> LinkDefinitionEnds => (_linkDefinitionEndsMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinitionEnd, ILinkDefinitionEnd>(WrapperCatalog.LinkDefinitionEnds, this, nameof(LinkDefinitionEnds))).Collection;

        /// <remarks />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.ICatalog WrapperCatalog { get; }
        /// <remarks />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiCatalog WrapperMultiCatalog => WrapperCatalog;
        /// <remarks />
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseCatalog WrapperBaseCatalog => WrapperCatalog;
        /// <remarks />
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperCatalog;
        /// <remarks />
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperCatalog;
        /// <remarks />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.ICatalogWithSecurity WrapperCatalogWithSecurity => WrapperCatalog;
        /// <remarks />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureItemWithSecurity WrapperStructureItemWithSecurity => WrapperCatalog;
        /// <remarks />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IStructureItemWithTableSettings WrapperStructureItemWithTableSettings => WrapperCatalog;
        /// <remarks />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer WrapperFormulaAppointer => WrapperCatalog;
        /// <remarks />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds.IAbleToHaveClassId WrapperAbleToHaveClassId => WrapperCatalog;
        /// <remarks />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer WrapperConceptAppointer => WrapperCatalog;
        /// <remarks />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReferenceEntry WrapperReferenceEntry => WrapperCatalog;
        /// <remarks />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.ILinkScope WrapperLinkScope => WrapperCatalog;
        /// <remarks />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperCatalog;
        /// <remarks />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IGroupOwner WrapperGroupOwner => WrapperCatalog;
        /// <remarks />
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupOwner WrapperBaseGroupOwner => WrapperCatalog;
        /// <remarks />
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperCatalog;
        /// <remarks />
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperCatalog;
        /// <remarks />
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveIcon WrapperAbleToHaveIcon => WrapperCatalog;
        /// <remarks />
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperCatalog;
        /// <remarks />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IStructureItem WrapperStructureItem => WrapperCatalog;


        /// <remarks />
        public bool Contains(IPropertyOwner propertyOwner)
        {
            // A null propertyOwner reaches the wrapped catalog's Contains as null, through the ?.
            // operator, instead of throwing here.
            return WrapperCatalog.Contains(propertyOwner?.WrapperPropertyOwner);
        }

        /// <remarks />
        public IModelCollection<T> ToCollection<T>() where T : class, IPropertyOwner
        {
            // Like GetEnumerable, this delegates to the scope registry with the wrapped catalog,
            // but asks for a model collection of T.
            return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperCatalog);
        }


        /// <remarks />
        public override bool WrapperIsAlive()
        {
            // A missing wrapped catalog is treated as not alive instead of throwing.
            return WrapperCatalog?.IsAlive ?? false;
        }

        /// <remarks />
        public override void WrapperSignAllDerived()
        {
            // The base class marks its derived values first, then the wrapped catalog does the
            // same if it is present.
            base.WrapperSignAllDerived();
            WrapperCatalog?.SignAllDerived();
        }
    }
}
