using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using System;
using IStructureItemWithSecurity = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureItemWithSecurity;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class StructureSecurity : ApiObject, Interfaces.IStructureSecurity
    {
        private ICollectionWrappingMember<Interfaces.IStructureRight> _rightsMember;

        private ICollectionWrappingMember<Interfaces.IStructureConceptSecurity> _securityConceptsMember;

        public StructureSecurity(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureSecurity wrapperStructureSecurity, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperStructureSecurity = wrapperStructureSecurity;

            MainPropertySubscriber.SubscribeTo(WrapperStructureSecurity, new SubscriptionInfo(SubscriptionPriority.Highest));

            if (Enum.TryParse("StructureSecurity", out ObjectType objType))
            {
                Identifier = new ApiObjectIdentifier(objType, ((IIdentificable)WrapperStructureSecurity).ObjectId);
            }
        }

        private AccessControlLogger AccessControlLogger
        {
            get { return Registry.EventLoggersSource.AccessControlLogger; }
        }

        public override bool WrapperWriteAccess => ((IStoreable)WrapperStructureSecurity).WriteAccess;


        public Interfaces.IStructureConceptSecurity AddSecurityFor(IConcept concept)
        {
            if (!concept.IsAlive())
            {
                return null;
            }
            var coreStructureConceptSecurity = default(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureConceptSecurity);
            AccessControlLogger.LogConceptRightAdded(
                () => { coreStructureConceptSecurity = WrapperStructureSecurity.CreateConceptSecurity(concept.WrapperConcept); },
                WrapperStructureSecurity.StructureItem,
                concept.WrapperConcept);

            return Registry.Factory.CreateStructureConceptSecurity(coreStructureConceptSecurity);
        }

        public void RemoveSecurityFor(IConcept concept)
        {
            if (!concept.IsAlive())
            {
                return;
            }

            AccessControlLogger.LogConceptRightRemoved(
                () => { WrapperStructureSecurity.DeleteConceptSecurity(concept.WrapperConcept); },
                WrapperStructureSecurity.StructureItem,
                concept.WrapperConcept);
        }

        public IModelCollection<Interfaces.IStructureRight> Rights => (_rightsMember ?? (_rightsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureRight, Interfaces.IStructureRight>(WrapperStructureSecurity.Rights, this, nameof(Rights)))).Collection;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CurrentUserCanEditSecuritySettings => WrapperStructureSecurity.CurrentUserCanEditSecuritySettings;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CurrentUserCanCreateAndDeleteChildItems => WrapperStructureSecurity.CurrentUserCanCreateAndDeleteChildItems;

        [MetaMemberType(MemberTypes.Role)]
        public IStructureItemWithSecurity StructureItem
        {
            get { return Registry.Factory.Create(WrapperStructureSecurity.StructureItem) as IStructureItemWithSecurity; }
        }

        public IModelCollection<Interfaces.IStructureConceptSecurity> SecurityConcepts => (_securityConceptsMember ?? (_securityConceptsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureConceptSecurity, Interfaces.IStructureConceptSecurity>(WrapperStructureSecurity.SecurityConcepts, this, nameof(SecurityConcepts)))).Collection;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureSecurity WrapperStructureSecurity { get; }

#if !PUBLIC_API
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();

            WrapperStructureSecurity?.SignAllDerived();
        }
#endif
    }
}
