/*
 * Wraps a property-definition catalog behind the IPropDefCatalog API. Reads are forwarded to the
 * wrapped catalog, which the Wrapper* properties expose under each of its interfaces. The
 * constructor stores the catalog, subscribes to it and builds an identifier from its ObjectId. A
 * new group is created on the wrapped catalog inside a group-logger call and is then wrapped by
 * the registry factory. The group collection view is built once, on first read, and cached.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using R1 = Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using R2 = Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using R3 = Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using R4 = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class PropDefCatalog : BaseCatalog, IPropDefCatalog
    {
        /// <summary>
        /// Stays null until PropDefGroups is first read, then reused.
        /// </summary>
        private ICollectionWrappingMember<IPropDefGroup> _propDefGroupsMember;

        public PropDefCatalog(R1::IPropDefCatalog wrapperPropDefCatalog, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperPropDefCatalog, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperPropDefCatalog = wrapperPropDefCatalog;
            MainPropertySubscriber.SubscribeTo(WrapperPropDefCatalog, new SubscriptionInfo(SubscriptionPriority.Normal));
            // If ObjectType has no member named PropDefCatalog, Identifier is not assigned by this
            // constructor.
            if (Enum.TryParse("PropDefCatalog", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperPropDefCatalog.ObjectId);
            }
        }

        public override ObjectStorageType WrapperStorageType => WrapperPropDefCatalog.StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperPropDefCatalog.WriteAccess;

        public IPropDefGroup CreatePropDefGroup(string name, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent)
        {
            // Uses the caller's id when id.HasId() accepts it, and otherwise a fresh id from
            // CombGuidHelper. For example, with id left null a new Guid is generated for the node.
            R1::IPropDefGroup operationResult = Registry.EventLoggersSource.PropDefGroupLogger.LogCreating(
                () => WrapperPropDefCatalog.CreatePropertyDefinitionCatalogNode(id.HasId() ? id.Value : CombGuidHelper.NewGuid(), name)
            );
            // The catalog node returned through the logger is wrapped by the factory before it is
            // handed back.
            return Registry.Factory.CreatePropDefGroup(operationResult);
        }

        /// <summary>
        /// Built from the wrapped PropDefGroups on first read, with this catalog as owner, then
        /// cached in _propDefGroupsMember.
        /// </summary>
        public IModelCollection<IPropDefGroup> PropDefGroups => (_propDefGroupsMember ??= Registry.Factory.CreateCollectionMember<R1::IPropDefGroup, IPropDefGroup>(
            WrapperPropDefCatalog.PropDefGroups, this, nameof(PropDefGroups)
        )).Collection;

        public R1::IPropDefCatalog WrapperPropDefCatalog { get; }

        public R2::IBaseCatalog WrapperBaseCatalog => WrapperPropDefCatalog;

        public R3::ILocateableApiObject WrapperLocateableApiObject => WrapperPropDefCatalog;

        public R4::IAbleToHaveName WrapperAbleToHaveName => WrapperPropDefCatalog;

        public R1::IPropDefGroupOwner WrapperPropDefGroupOwner => WrapperPropDefCatalog;

        public R2::IBaseGroupOwner WrapperBaseGroupOwner => WrapperPropDefCatalog;

        public override bool WrapperIsAlive()
        {
            // Returns false rather than throwing when there is no wrapped catalog.
            return WrapperPropDefCatalog?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base class signs first, then the wrapped catalog, if present.
            base.WrapperSignAllDerived();
            WrapperPropDefCatalog?.SignAllDerived();
        }
    }
}
