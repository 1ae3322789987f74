/*
 * Wraps one concept right inside a structure's security for the FullMdm API, exposing the read,
 * read-write and override flags of a subject. The setters for those three flags first compare with
 * the current value. On a change they call the access-control logger with a lambda that makes the
 * assignment, plus the security object, concept, subject role and resulting level or flag. Each
 * setter then writes the value to the wrapped right whether or not anything changed. The other
 * members read straight through to the wrapped right or build API objects with the registry
 * factory.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    // wrapper class
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Attributes.GenerationOptions.ShouldBeGenerated)]
    internal class StructureConceptRight : ApiObject, IStructureConceptRight
    {
        public StructureConceptRight(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureConceptRight wrapperStructureConceptRight, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperStructureConceptRight = wrapperStructureConceptRight;
            // Throws InvalidCastException if the wrapped right does not implement IPublisher.
            MainPropertySubscriber.SubscribeTo((IPublisher)WrapperStructureConceptRight, new SubscriptionInfo(SubscriptionPriority.VeryLow));
            if (Enum.TryParse("StructureConceptRight", out Enums.ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperStructureConceptRight.ObjectId);
        }

        /// <summary>
        /// Looked up from the registry on every access rather than stored.
        /// </summary>
        private AccessControlLogger AccessControlLogger => Registry.EventLoggersSource.AccessControlLogger;

        /// <inheritdoc />
        public override bool WrapperWriteAccess => WrapperStructureConceptRight.WriteAccess;

        [MetaMemberType(Attributes.MemberTypes.DerivedAttribute)]
        public bool Read
        {
            get => WrapperStructureConceptRight.Read;
            set
            {
                // Logging happens only on a real change; assigning the current value writes it
                // again without a log call.
                if (Read != value)
                {
                    bool newValue = value;
                    // Maps the new flag to a level for the logger: true gives RightLevel.Read,
                    // false gives RightLevel.Nothing.
                    RightLevel forbiddenRights = newValue ? RightLevel.Read : RightLevel.Nothing;
                    // Whether and when the lambda runs is up to the logger. Subject must be an
                    // IRole, otherwise the cast throws before anything is written.
                    AccessControlLogger.LogConceptRightSetting(() => WrapperStructureConceptRight.Read = newValue, WrapperStructureConceptRight.Security.StructureSecurityStorable.SecurityObject, WrapperStructureConceptRight.Security.Concept, (Welletec.Polynom.Wrapper.Security.Extensions.Model.IRole)WrapperStructureConceptRight.Subject, forbiddenRights);
                }

                // Runs unconditionally, so the right is set even on the no-change path; when the
                // logger runs the lambda, the same value is written twice.
                WrapperStructureConceptRight.Read = value;
            }
        }

        [MetaMemberType(Attributes.MemberTypes.DerivedAttribute)]
        public bool ReadWrite
        {
            get => WrapperStructureConceptRight.ReadWrite;
            set
            {
                if (ReadWrite != value)
                {
                    bool newValue = value;
                    // true gives RightLevel.ReadAndWrite; false falls back to RightLevel.Read
                    // instead of Nothing.
                    RightLevel newRightLevel = newValue ? RightLevel.ReadAndWrite : RightLevel.Read;
                    AccessControlLogger.LogConceptRightSetting(() => WrapperStructureConceptRight.ReadWrite = newValue, WrapperStructureConceptRight.Security.StructureSecurityStorable.SecurityObject, WrapperStructureConceptRight.Security.Concept, (Welletec.Polynom.Wrapper.Security.Extensions.Model.IRole)WrapperStructureConceptRight.Subject, newRightLevel);
                }

                WrapperStructureConceptRight.ReadWrite = value;
            }
        }

        [MetaMemberType(Attributes.MemberTypes.DerivedAttribute)]
        public bool IsOverridden
        {
            get => WrapperStructureConceptRight.IsOverridden;
            set
            {
                if (IsOverridden != value)
                {
                    bool newValue = value;
                    // Unlike the two rights above, the raw flag is passed to the logger instead of
                    // a RightLevel.
                    AccessControlLogger.LogConceptRightOverriding(() => WrapperStructureConceptRight.IsOverridden = newValue, WrapperStructureConceptRight.Security.StructureSecurityStorable.SecurityObject, WrapperStructureConceptRight.Security.Concept, (Welletec.Polynom.Wrapper.Security.Extensions.Model.IRole)WrapperStructureConceptRight.Subject, newValue);
                }

                // Always written, as with Read and ReadWrite.
                WrapperStructureConceptRight.IsOverridden = value;
            }
        }

        /// <summary>
        /// Built through the factory on each access; the as cast gives null if the result is not an
        /// ISecurityAccessSubject.
        /// </summary>
        public ISecurityAccessSubject Subject => Registry.Factory.Create(WrapperStructureConceptRight.Subject) as ISecurityAccessSubject;


        /// <summary>
        /// Read-only and marked as a plain Attribute, unlike the derived flags around it.
        /// </summary>
        [MetaMemberType(Attributes.MemberTypes.Attribute)]
        public bool IsOverriddenByReferenceAdministratorRight => WrapperStructureConceptRight.IsOverriddenByReferenceAdministratorRight;

        /// <summary>
        /// CanChangeRead and CanChangeReadWrite are read-only pass-throughs; the setters above do
        /// not consult them.
        /// </summary>
        [MetaMemberType(Attributes.MemberTypes.DerivedAttribute)]
        public bool CanChangeRead => WrapperStructureConceptRight.CanChangeRead;

        [MetaMemberType(Attributes.MemberTypes.DerivedAttribute)]
        public bool CanChangeReadWrite => WrapperStructureConceptRight.CanChangeReadWrite;

        // wrapper member for API interface calls
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureConceptRight WrapperStructureConceptRight { get; }

        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            // The null-conditional call skips this step if the wrapped right is null; it is called
            // on the wrapped interface directly without an IModelObject cast.
            WrapperStructureConceptRight?.SignAllDerived();
        }
    }
}
