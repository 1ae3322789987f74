/*
 * Adapts a wrapper-layer link-definition group to the API ILinkDefGroup interface. It handles
 * creating child groups and link definitions, moving, deleting, and exposing child collections.
 * Mutating calls run inside event-logger callbacks and refuse to change objects stored as
 * Permanent by throwing ChangePermanentObjectException. Wrapper objects created through the
 * wrapped group or the links package registry are handed to Registry.Factory to get their API
 * counterparts. Child collections are wrapped lazily and reused after their first access.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using System;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;
using ApiInterfaces = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using ApiClasses = Welletec.Polynom.Wrapper.FullMdm.Classes;
using ApiEnums = Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;

using WrapperInterfaces = Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using WrapperModelInterfaces = Welletec.Polynom.Wrapper.Common.Extensions.Model;
using WrapperStorageEnums = Welletec.Polynom.Engine.Core.Entity;
using WrapperEnums = Welletec.Polynom.Wrapper.Properties;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class LinkDefGroup : BaseGroup, ILinkDefGroup
    {
        /// <summary>
        /// These are null until the matching collection property is first read. After that, the
        /// same member object is returned on every read.
        /// </summary>
        private ICollectionWrappingMember<ILinkDefGroup> _linkDefGroupsMember;
        private ICollectionWrappingMember<ILinkDefinition> _linkDefinitionsMember;

        public LinkDefGroup(WrapperInterfaces.Links.ILinkDefGroup wrapperLinkDefGroup, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperLinkDefGroup, registry, subscriptionsManager, objectIdMapper)
        {
            // This group logger wraps child-group creation, moves and deletion. Link definition
            // creation uses the separate LinkDefinitionLogger.
            Logger = Registry.EventLoggersSource.LinkDefGroupLogger;
            WrapperLinkDefGroup = wrapperLinkDefGroup;
            MainPropertySubscriber.SubscribeTo(WrapperLinkDefGroup, new SubscriptionInfo(SubscriptionPriority.WeakAscend), default(SubscriptionMode));
            {
                // Identifier is set only when the literal parses as an ObjectType member.
                if (Enum.TryParse("LinkDefGroup", out ObjectType objectType))
                    Identifier = new ApiObjectIdentifier(objectType, WrapperLinkDefGroup.ObjectId);
            };
        }

        /// <inheritdoc />
        public override ApiEnums.ObjectStorageType WrapperStorageType => WrapperLinkDefGroup.StorageType.ToObjectStorageType();

        /// <inheritdoc />
        public override bool WrapperWriteAccess => WrapperLinkDefGroup.WriteAccess;

        /// <inheritdoc />
        public WrapperInterfaces.Links.ILinkDefGroup WrapperLinkDefGroup { get; }


        /// <inheritdoc />
        public ILinkDefGroup CreateLinkDefGroup(string name, Guid? id = null, ApiEnums.ObjectStorageType storageType = ApiEnums.ObjectStorageType.Persistent)
        {
            // The permanence check runs inside the logger callback, so the exception is raised
            // while the creation is being logged.
            WrapperInterfaces.Links.ILinkDefGroup createdLinkDefGroup = Logger.LogCreating(() =>
            {
                if (WrapperLinkDefGroup.StorageType == Engine.Core.Entity.CoreObjectStorageType.Permanent)
                    throw new Engine.Core.Exceptions.ChangePermanentObjectException();

                // When HasId reports an id, the node is created with that Guid. Otherwise the
                // overload without an id is used.
                return id.HasId() ?
                    WrapperLinkDefGroup.CreateLinkDefinitionCatalogNode((Guid)id, name) :
                    WrapperLinkDefGroup.CreateLinkDefinitionCatalogNode(name);
            });
            // The created wrapper group is wrapped into its API counterpart by the registry
            // factory.
            return Registry.Factory.CreateLinkDefGroup(createdLinkDefGroup);
        }

        /// <inheritdoc />
        public bool CanMoveTo(ILinkDefGroupOwner destinationGroupOwner)
        {
            // The as-cast yields null when the owner's wrapper is not an IBaseGroup, and that null
            // is what the wrapped group's CanMoveTo receives.
            return WrapperLinkDefGroup.CanMoveTo(destinationGroupOwner.WrapperLinkDefGroupOwner as WrapperModelInterfaces.Catalogization.IBaseGroup);
        }

        /// <inheritdoc />
        public void MoveTo(ILinkDefGroupOwner destinationGroupOwner)
        {
            // A destination whose wrapper is a base group gets a move into that group. Any other
            // owner gets MoveTo(null), which is logged with the definition catalog's name as the
            // destination.
            var owner = destinationGroupOwner.WrapperLinkDefGroupOwner;

            if (owner is WrapperModelInterfaces.Catalogization.IBaseGroup baseGroup)
            {
                // The trailing logger arguments are evaluated before the callback runs. The source
                // name is therefore the parent group's name, or the catalog's name when there is
                // no parent, as it was before the move.
                Logger.LogMoving(_ =>
                {
                    // Both this group and the destination are checked, so neither a permanent
                    // source nor a permanent target can be changed.
                    if (WrapperLinkDefGroup.StorageType == WrapperStorageEnums.CoreObjectStorageType.Permanent || destinationGroupOwner.WrapperLinkDefGroupOwner.StorageType == WrapperStorageEnums.CoreObjectStorageType.Permanent)
                        throw new Engine.Core.Exceptions.ChangePermanentObjectException();

                    WrapperLinkDefGroup.MoveTo(baseGroup);
                },
                WrapperLinkDefGroup,
                WrapperLinkDefGroup.ParentGroup != null ? WrapperLinkDefGroup.ParentGroup.Name : WrapperLinkDefGroup.DefinitionCatalog.Name, WrapperLinkDefGroup.Name);
            }
            else
            {
                Logger.LogMoving(_ =>
                {
                    // Only this group's permanence is checked here, because the destination owner
                    // is not a base group.
                    if (WrapperLinkDefGroup.StorageType == WrapperStorageEnums.CoreObjectStorageType.Permanent)
                        throw new Engine.Core.Exceptions.ChangePermanentObjectException();

                    WrapperLinkDefGroup.MoveTo(null);
                },
                WrapperLinkDefGroup,
                WrapperLinkDefGroup.ParentGroup != null ? WrapperLinkDefGroup.ParentGroup.Name : WrapperLinkDefGroup.DefinitionCatalog.Name, WrapperLinkDefGroup.DefinitionCatalog.Name);
            }

        }

        /// <inheritdoc />
        public ILinkDefinition CreateLinkDefinition(string sourceName, string destinationName, LinkEndMultiplicity? sourceMultiplicity = null, LinkEndMultiplicity? destinationMultiplicity = null,
            Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent, Guid? sourceEndId = null, Guid? destinationEndId = null)
        {
            // Unlike CreateLinkDefGroup, this check runs before the logger is called, so a
            // permanent group throws without any logging.
            if (WrapperLinkDefGroup.StorageType == WrapperStorageEnums.CoreObjectStorageType.Permanent)
                throw new Engine.Core.Exceptions.ChangePermanentObjectException();

            // The definition and both of its ends are created in one logger callback. The callback
            // returns the definition for the factory to wrap.
            WrapperInterfaces.Links.ILinkDefinition createdLinkDefinition = Registry.EventLoggersSource.LinkDefinitionLogger.LogCreating(() =>
            {
                var linkDefinition = id.HasId() ?
                        Registry.PropertiesModelRegistry.LinksPackageRegistry.CreateLinkDefinition((Guid)id, WrapperLinkDefGroup) :
                        Registry.PropertiesModelRegistry.LinksPackageRegistry.CreateLinkDefinition(WrapperLinkDefGroup);
                // The two ends are told apart by the reference names "Source" and "Destination".
                // Note that the overload taking an id puts the multiplicity before the reference
                // name, while the other overload puts it after.
                const string SourceEndReferenceName = "Source";
                if (sourceEndId.HasValue)
                {
                    // The nullable cast converts between the two enum types by underlying numeric
                    // value, so API and wrapper multiplicity members must share values. Null stays
                    // null.
                    Registry.PropertiesModelRegistry.LinksPackageRegistry.CreateLinkDefinitionEnd((Guid)sourceEndId, linkDefinition, sourceName, (WrapperEnums.LinkDefinitionEndMultiplicity?)sourceMultiplicity, SourceEndReferenceName);
                }
                else
                {
                    Registry.PropertiesModelRegistry.LinksPackageRegistry.CreateLinkDefinitionEnd(linkDefinition, sourceName, SourceEndReferenceName, (WrapperEnums.LinkDefinitionEndMultiplicity?)sourceMultiplicity);
                }

                const string DestinationEndReferenceName = "Destination";
                if (destinationEndId.HasValue)
                {
                    Registry.PropertiesModelRegistry.LinksPackageRegistry.CreateLinkDefinitionEnd((Guid)destinationEndId, linkDefinition, destinationName, (WrapperEnums.LinkDefinitionEndMultiplicity?)destinationMultiplicity, DestinationEndReferenceName);
                }
                else
                {
                    Registry.PropertiesModelRegistry.LinksPackageRegistry.CreateLinkDefinitionEnd(linkDefinition, destinationName, DestinationEndReferenceName, (WrapperEnums.LinkDefinitionEndMultiplicity?)destinationMultiplicity);
                }

                // The raw wrapper definition is returned here, and the factory below turns it into
                // the API object.
                return linkDefinition;
            });

            return Registry.Factory.CreateLinkDefinition(createdLinkDefinition);
        }

        /// <inheritdoc />
        public void Delete()
        {
            // Deletion goes straight to the wrapped group through the logger, with no permanence
            // check at this level.
            Logger.LogDeleting((() =>
            {
                WrapperLinkDefGroup.Delete();
            }), WrapperLinkDefGroup);
        }

        /// <inheritdoc />
        public WrapperModelInterfaces.IModelCollection<ILinkDefGroup> LinkDefGroups
            => (_linkDefGroupsMember ??= Registry.Factory.CreateCollectionMember<WrapperInterfaces.Links.ILinkDefGroup, ILinkDefGroup>(WrapperLinkDefGroup.LinkDefGroups, this, nameof(LinkDefGroups))).Collection;

        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Role)]
        public ILinkDefGroup ParentGroup => Registry.Factory.Create(WrapperLinkDefGroup.ParentGroup) as ILinkDefGroup;

        /// <inheritdoc />
        public WrapperModelInterfaces.IModelCollection<ILinkDefinition> LinkDefinitions
            => (_linkDefinitionsMember ??= Registry.Factory.CreateCollectionMember<WrapperInterfaces.Links.ILinkDefinition, ILinkDefinition>(WrapperLinkDefGroup.LinkDefinitions, this, nameof(LinkDefinitions))).Collection;

        /// <inheritdoc />
        public WrapperModelInterfaces.Catalogization.IBaseGroup WrapperBaseGroup => WrapperLinkDefGroup;

        /// <inheritdoc />
        public WrapperModelInterfaces.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperLinkDefGroup;

        /// <inheritdoc />
        public WrapperModelInterfaces.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperLinkDefGroup;

        /// <inheritdoc />
        public WrapperModelInterfaces.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperLinkDefGroup;

        /// <inheritdoc />
        public WrapperModelInterfaces.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperLinkDefGroup;

        /// <inheritdoc />
        public WrapperModelInterfaces.IDeleteable WrapperDeleteableApiObject => WrapperLinkDefGroup;

        /// <inheritdoc />
        public WrapperInterfaces.Links.ILinkDefGroupOwner WrapperLinkDefGroupOwner => WrapperLinkDefGroup;

        /// <inheritdoc />
        public WrapperModelInterfaces.Catalogization.IBaseGroupOwner WrapperBaseGroupOwner => WrapperLinkDefGroup;

        /// <inheritdoc />
        public override bool WrapperIsAlive() => WrapperLinkDefGroup?.IsAlive ?? false;

        /// <inheritdoc />
        public override void WrapperSignAllDerived()
        {
            // The base class signs its part first, then the wrapped group is signed, if it is
            // present.
            base.WrapperSignAllDerived();

            WrapperLinkDefGroup?.SignAllDerived();
        }
    }
}
