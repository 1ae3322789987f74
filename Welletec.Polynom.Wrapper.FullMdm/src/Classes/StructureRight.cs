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
using ISecurityAccessSubject = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISecurityAccessSubject;
using IRole = Welletec.Polynom.Wrapper.Security.Extensions.Model.IRole;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class StructureRight : ApiObject, Interfaces.IStructureRight
    {
        public StructureRight(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureRight wrapperStructureRight, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperStructureRight = wrapperStructureRight;

            MainPropertySubscriber.SubscribeTo(WrapperStructureRight, new SubscriptionInfo(SubscriptionPriority.Highest));

            if (Enum.TryParse("StructureRight", out ObjectType objType))
            {
                Identifier = new ApiObjectIdentifier(objType, ((IIdentificable)WrapperStructureRight).ObjectId);
            }
        }

        private AccessControlLogger AccessControlLogger
        {
            get { return Registry.EventLoggersSource.AccessControlLogger; }
        }

        public override bool WrapperWriteAccess => ((IStoreable)WrapperStructureRight).WriteAccess;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool Read
        {
            get
            {
                return WrapperStructureRight.Read;
            }
            set
            {
                var oldValue = Read;
                var newValue = value;
                if (oldValue != newValue)
                {
                    var rightLevel = newValue ? RightLevel.Read : RightLevel.None;
                    AccessControlLogger.LogStructureRightSetting(
                        () => { WrapperStructureRight.Read = newValue; },
                        WrapperStructureRight.Security.StructureItem,
                        (IRole)WrapperStructureRight.Subject,
                        rightLevel);
                }
            }
        }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool ReadWrite
        {
            get
            {
                return WrapperStructureRight.ReadWrite;
            }
            set
            {
                var oldValue = ReadWrite;
                var newValue = value;
                if (oldValue != newValue)
                {
                    var rightLevel = newValue ? RightLevel.Write : RightLevel.Read;
                    AccessControlLogger.LogStructureRightSetting(
                        () => { WrapperStructureRight.ReadWrite = newValue; },
                        WrapperStructureRight.Security.StructureItem,
                        (IRole)WrapperStructureRight.Subject,
                        rightLevel);
                }
            }
        }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CreatingDeleting
        {
            get
            {
                return WrapperStructureRight.CreatingDeleting;
            }
            set
            {
                var oldValue = CreatingDeleting;
                var newValue = value;
                if (oldValue != newValue)
                {
                    var rightLevel = newValue ? RightLevel.Administer : RightLevel.Write;
                    AccessControlLogger.LogStructureRightSetting(
                        () => { WrapperStructureRight.CreatingDeleting = newValue; },
                        WrapperStructureRight.Security.StructureItem,
                        (IRole)WrapperStructureRight.Subject,
                        rightLevel);
                }
            }
        }

        public ISecurityAccessSubject Subject
        {
            get { return Registry.Factory.Create(WrapperStructureRight.Subject) as ISecurityAccessSubject; }
        }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanChangeRead => WrapperStructureRight.CanChangeRead;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanChangeReadWrite => WrapperStructureRight.CanChangeReadWrite;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanChangeCreatingDeleting => WrapperStructureRight.CanChangeCreatingDeleting;

        [MetaMemberType(MemberTypes.Attribute)]
        public bool IsOverriddenByReferenceAdministratorRight => WrapperStructureRight.IsOverriddenByReferenceAdministratorRight;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureRight WrapperStructureRight { get; }

#if !PUBLIC_API
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();

            WrapperStructureRight?.SignAllDerived();
        }
#endif
    }
}
