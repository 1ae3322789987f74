/*
 * Wraps a catalog security object from the properties model for the FullMdm API. Its constructor
 * follows the usual wrapper order: store the wrapped object, subscribe to it at HostObject
 * priority, and set the identifier when the class name parses as an ObjectType. Adding or removing
 * a right does nothing immediately. Each call returns an async operation built by the registry's
 * async operation registry, which gets this wrapper and the subject.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using ICatalogSecurity = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.ICatalogSecurity;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <remarks />
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class CatalogSecurity : StructureSecurity, Interfaces.ICatalogSecurity
    {
        /// <remarks />
        public CatalogSecurity(ICatalogSecurity wrapperCatalogSecurity, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperCatalogSecurity, registry, subscriptionsManager, objectIdMapper)
        {
            // This must be assigned first, because the subscription and identifier steps below
            // read it.
            WrapperCatalogSecurity = wrapperCatalogSecurity;
            MainPropertySubscriber.SubscribeTo(WrapperCatalogSecurity, new SubscriptionInfo(SubscriptionPriority.HostObject));
            // The lookup uses the text "CatalogSecurity". If it does not parse, Identifier keeps
            // the value set by the base constructor.
            if (Enum.TryParse<Enums.ObjectType>(nameof(CatalogSecurity), out var objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperCatalogSecurity.ObjectId);
            }
        }

        /// <remarks />
        public override bool WrapperWriteAccess => WrapperCatalogSecurity.WriteAccess;


        /// <remarks />
        public Interfaces.IAsyncOperation RemoveRightAsync(Interfaces.ISecurityAccessSubject subject)
        {
            // Only creates the operation; the right is removed when the returned operation runs.
            return Registry.AsyncOperationRegistry.CreateRemoveCatalogRightAsyncOperation(this, subject);
        }

        /// <remarks />
        public Interfaces.IAsyncOperation<Interfaces.IStructureRight> AddRightAsync(Interfaces.ISecurityAccessSubject subject)
        {
            // The operation's result is the new structure right for the subject. Nothing changes
            // until the operation runs.
            return Registry.AsyncOperationRegistry.CreateAddCatalogRightAsyncOperation(this, subject);
        }

        /// <remarks />
        public ICatalogSecurity WrapperCatalogSecurity { get; }
        /// <remarks />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureSecurity WrapperStructureSecurity => WrapperCatalogSecurity;
    }
}
