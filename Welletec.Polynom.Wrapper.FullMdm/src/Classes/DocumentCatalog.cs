/*
 * Wraps a wrapper-layer document catalog in the FullMdm API and forwards queries, collection
 * access and group creation to it or to services from the registry. The constructor keeps a typed
 * reference to the wrapped catalog, subscribes it to the main property subscriber and builds the
 * API identifier from it. New document groups are created on the wrapped catalog inside a logging
 * call, and the raw node is then wrapped by the registry factory. The many Wrapper-prefixed
 * properties all return that same wrapped instance, typed as each interface it implements.
 */
using System;
using System.Collections.Generic;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class DocumentCatalog : MultiCatalog, IDocumentCatalog
    {
        private ICollectionWrappingMember<IDocumentGroup> _documentGroupsMember;

        public DocumentCatalog(Properties.Extensions.Model.Documents.IDocumentCatalog wrapperDocumentCatalog, IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperDocumentCatalog,
            registry, subscriptionsManager, objectIdMapper)
        {
            // The catalog logger serves this object's own logging, while group creation below goes
            // through the separate document group logger.
            Logger = Registry.EventLoggersSource.DocumentCatalogLogger;

            // The base constructor gets the same object, but this typed reference keeps the
            // document-specific interface that the members below need.
            WrapperDocumentCatalog = wrapperDocumentCatalog;
            
            // This must follow the assignment above, because it reads WrapperDocumentCatalog, as
            // does the identifier below.
            MainPropertySubscriber.SubscribeTo(
                WrapperDocumentCatalog,
                new SubscriptionInfo(SubscriptionPriority.Default));
            
            // If the enum member name does not parse, Identifier is not set here and keeps
            // whatever value the base left.
            if (Enum.TryParse(nameof(Enums.ObjectType.DocumentCatalog), out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(
                    objectType,
                    WrapperDocumentCatalog.ObjectId);
            }
        }

        /// <summary>
        /// Read from the registry on each access rather than cached in a field.
        /// </summary>
        private DocumentGroupLogger DocumentGroupLogger => Registry.EventLoggersSource.DocumentGroupLogger;

        public override ObjectStorageType WrapperStorageType => WrapperDocumentCatalog.StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperDocumentCatalog.WriteAccess;
        
        public IDocumentGroup CreateDocumentGroup(
            string name,
            bool? isEntry = null,
            int? iconCode = null,
            Guid? id = null,
            ObjectStorageType storageType = ObjectStorageType.Persistent)
        {
            // When id holds a usable id per HasId, the node is created with that id; otherwise the
            // name-only overload is used. The creation runs inside LogCreating with the catalog's
            // reference.
            var wrapperResult = DocumentGroupLogger.LogCreating(() =>
                    id.HasId()
                        ? WrapperDocumentCatalog.CreateDocumentCatalogNode(id.Value, name)
                        : WrapperDocumentCatalog.CreateDocumentCatalogNode(name),
                WrapperDocumentCatalog.Reference);
            // Only null optionals are skipped, so isEntry = false is still written, while null
            // leaves the new node's own default in place.
            if (isEntry != null)
            {
                wrapperResult.IsEntry = isEntry.Value;
            }

            if (iconCode != null)
            {
                wrapperResult.IconCode = iconCode.Value;
            }

            // The raw wrapper node is turned into the API-level group by the registry factory.
            return Registry.Factory.CreateDocumentGroup(wrapperResult);
        }

        public IEnumerable<T> GetEnumerable<T>() where T : class, IPropertyOwner
        {
            // The registry treats the wrapped catalog as the scope and enumerates its owners of
            // type T.
            return Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperDocumentCatalog);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false)
            where T : class, IPropertyOwner
        {
            // Passes this wrapper rather than the wrapped catalog, so the registry builds items
            // from the API-level object; simplify is passed through unchanged.
            return Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope Except(IPropertyOwnerScope scope)
        {
            throw new NotImplementedException();
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope Intersect(IPropertyOwnerScope scope)
        {
            throw new NotImplementedException();
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope Union(IPropertyOwnerScope scope)
        {
            throw new NotImplementedException();
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope LinkedWith(IPropertyOwnerScope scope, LinkedWithOptions options)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The ??= builds the collection member on first access and caches it in the field, so
        /// later reads reuse the same member and collection.
        /// </summary>
        public IModelCollection<IDocumentGroup> DocumentGroups => (_documentGroupsMember ??=
            Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.Documents.IDocumentGroup,
                IDocumentGroup>(WrapperDocumentCatalog.DocumentGroups, this, nameof(DocumentGroups))).Collection;

        public Properties.Extensions.Model.Documents.IDocumentCatalog WrapperDocumentCatalog { get; }

        /// <summary>
        /// This and the following interface-typed properties all return the one wrapped catalog
        /// instance.
        /// </summary>
        public Properties.Extensions.Model.Catalogization.IMultiCatalog WrapperMultiCatalog => WrapperDocumentCatalog;

        public Common.Extensions.Model.Catalogization.IBaseCatalog WrapperBaseCatalog => WrapperDocumentCatalog;

        public Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject
            WrapperLocateableApiObject => WrapperDocumentCatalog;

        public Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperDocumentCatalog;

        public Properties.Extensions.Model.Catalogization.Security.ICatalogWithSecurity WrapperCatalogWithSecurity => WrapperDocumentCatalog;

        public Properties.Extensions.Model.Catalogization.Security.IStructureItemWithSecurity WrapperStructureItemWithSecurity => WrapperDocumentCatalog;

        public Properties.Extensions.Model.Ownership.Table.IStructureItemWithTableSettings WrapperStructureItemWithTableSettings => WrapperDocumentCatalog;

        public Properties.Extensions.Model.Formulas.IFormulaAppointer WrapperFormulaAppointer => WrapperDocumentCatalog;

        public Properties.Extensions.Model.ClassIds.IAbleToHaveClassId WrapperAbleToHaveClassId => WrapperDocumentCatalog;

        public Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer WrapperConceptAppointer => WrapperDocumentCatalog;

        public Properties.Extensions.Model.StandardReferences.IReferenceEntry WrapperReferenceEntry => WrapperDocumentCatalog;

        public Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperDocumentCatalog;

        public Properties.Extensions.Model.Documents.IDocumentGroupOwner WrapperDocumentGroupOwner => WrapperDocumentCatalog;

        public Common.Extensions.Model.Catalogization.IBaseGroupOwner WrapperBaseGroupOwner => WrapperDocumentCatalog;

        public Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperDocumentCatalog;

        public Properties.Extensions.Model.StandardReferences.IStructureItem WrapperStructureItem => WrapperDocumentCatalog;

        /// <summary>
        /// Hides the base Contains. A null owner passes null to the wrapped catalog through the ?.
        /// operator.
        /// </summary>
        public new bool Contains(IPropertyOwner propertyOwner)
        {
            return WrapperDocumentCatalog.Contains(propertyOwner?.WrapperPropertyOwner);
        }

        public IModelCollection<T> ToCollection<T>() where T : class, IPropertyOwner
        {
            // Same delegation as GetEnumerable, but it returns a model collection.
            return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperDocumentCatalog);
        }

        public override bool WrapperIsAlive()
        {
            // Reports false when the wrapped reference is null instead of throwing.
            return WrapperDocumentCatalog?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base signing runs first, then the wrapped catalog is signed too, but only if it
            // implements IModelObject.
            base.WrapperSignAllDerived();
            (WrapperDocumentCatalog as IModelObject)?.SignAllDerived();
        }
    }
}
