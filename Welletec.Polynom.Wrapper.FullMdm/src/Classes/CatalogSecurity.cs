/*
 * Presents a lower-level catalog security object through the FullMdm ICatalogSecurity interface,
 * on top of the shared structure security wrapper. The constructor stores the wrapped object,
 * subscribes to it and sets the identifier. Adding and removing rights are not done directly: both
 * return asynchronous operations that the registry creates for this wrapper and the given subject.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class CatalogSecurity : StructureSecurity, Wrapper.FullMdm.Interfaces.ICatalogSecurity
    {
        public CatalogSecurity(
            Properties.Extensions.Model.Catalogization.Security.ICatalogSecurity wrapperCatalogSecurity,
            Wrapper.FullMdm.Registries.IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            Helpers.IObjectIdMapper objectIdMapper) : base(wrapperCatalogSecurity, registry, subscriptionsManager,
            objectIdMapper)
        {
            WrapperCatalogSecurity = wrapperCatalogSecurity;
            // Subscription happens before the identifier is set, and the identifier is set only if
            // ObjectType has a member named "CatalogSecurity".
            MainPropertySubscriber.SubscribeTo(WrapperCatalogSecurity);
            if (Enum.TryParse("CatalogSecurity", out ObjectType type))
            {
                Identifier = new ApiObjectIdentifier(type, WrapperCatalogSecurity.ObjectId);
            }
        }

        public override bool WrapperWriteAccess => WrapperCatalogSecurity.WriteAccess;

        #region Methods
            #region Async
                /// <summary>
                /// The returned operation is built by the registry and takes this wrapper, not the
                /// wrapped object.
                /// </summary>
                public Wrapper.FullMdm.Interfaces.IAsyncOperation RemoveRightAsync(Wrapper.FullMdm.Interfaces.ISecurityAccessSubject subject)
                {
                    return Registry.AsyncOperationRegistry.CreateRemoveCatalogRightAsyncOperation(this, subject);
                }
                public Wrapper.FullMdm.Interfaces.IAsyncOperation<Wrapper.FullMdm.Interfaces.IStructureRight> AddRightAsync(Wrapper.FullMdm.Interfaces.ISecurityAccessSubject subject)
                {
                    return Registry.AsyncOperationRegistry.CreateAddCatalogRightAsyncOperation(this, subject);
                }
            #endregion // Async
        #endregion // Methods

        #region Properties
            public Properties.Extensions.Model.Catalogization.Security.ICatalogSecurity WrapperCatalogSecurity { get; }
        
            /// <summary>
            /// The base structure-security view is the same wrapped instance.
            /// </summary>
            public Properties.Extensions.Model.Catalogization.Security.IStructureSecurity WrapperStructureSecurity => WrapperCatalogSecurity;
        #endregion // Properties
    }
    
}
